/*
 * Identifies and describes a guest check. It is passed In/Out to every posting and void call, so
 * fields such as CheckSeq, CheckNum and pPrintJobIds can come back filled.
 */
using System;
using System.Runtime.InteropServices;
namespace TalbeDor.DataAccess.Api.ApiCom
{
	[Guid("323B8FFC-22A5-4856-A471-2ADFCCF1D24C")]
	[StructLayout(LayoutKind.Sequential, Pack=8)]
	public struct ResPosAPI_GuestCheck
	{
		[MarshalAs(UnmanagedType.BStr)]
		public string CheckID ;

		public int CheckTableObjectNum ;

		public int CheckRevenueCenterObjectNum ;

		public short CheckOrderType ;

		public int CheckEmployeeObjectNum ;

		public int CheckSeq ;

		public int CheckNum ;

		public DateTime CheckDateToFire ;

		public short CheckGuestCount ;

		[MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_BSTR)]
		public string[] pCheckInfoLines ;

		public int CheckStatusBits ;

		/// <summary>
		/// These 32-bit ids have the same element type as the id list that CheckPrintJobStatus
		/// takes.
		/// </summary>
		[MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_I4)]
		public int[] pPrintJobIds ;
	}
}
