/*
 * Defines a flat record that summarizes a guest check as it crosses the COM boundary: ids, table
 * and order type, the check id and total due as text, three timestamps and five short flags.
 */
using System;
using System.Runtime.InteropServices;
namespace TalbeDor.DataAccess.Api.ApiCom
{
	/// <summary>
	/// Sequential layout with Pack=8 must match the native record; reordering, adding or retyping a
	/// field shifts every later offset.
	/// </summary>
	[Guid("9991CB3D-0950-4EED-9226-219DB4030B37")]
	[StructLayout(LayoutKind.Sequential, Pack=8)]
	public struct ResPosAPI_CheckSummary
	{
		public int CheckSeq ;

		public int CheckNum ;

		public int CheckEmployeeObjectNum ;

		public int CheckRevenueCenterObjectNum ;

		public int CheckLastWorkstationOwner ;

		public int CheckCurrentlyOpenOnWorkstation ;

		public int CheckTableObjectNum ;

		public short CheckTableGroup ;

		public short CheckOrderType ;

		[MarshalAs(UnmanagedType.BStr)]
		public string CheckID ;

		/// <summary>
		/// The total due is a BSTR, so it arrives as text, and any arithmetic needs parsing by the
		/// caller.
		/// </summary>
		[MarshalAs(UnmanagedType.BStr)]
		public string CheckTotalDue ;

		public DateTime CheckLastServiceTime ;

		public DateTime CheckOpenTime ;

		public DateTime CheckAutoFireTime ;

		/// <summary>
		/// These flags are shorts, not bools, so each one marshals as a 16-bit value.
		/// </summary>
		public short CheckInTraining ;

		public short CheckInsufficientBeverage ;

		public short CheckTransferedToDriver ;

		public short CheckIsDelayedOrder ;

		public short CheckIsFutureOrder ;
	}
}
