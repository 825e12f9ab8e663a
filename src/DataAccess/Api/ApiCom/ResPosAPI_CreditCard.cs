/*
 * Carries card tender details embedded in ResPosAPI_TmedDetailItem: account, track and
 * verification data plus base and tip amounts. All fields are BSTR text except the two dates and
 * the issue number.
 */
using System;
using System.Runtime.InteropServices;
namespace TalbeDor.DataAccess.Api.ApiCom
{
	/// <summary>
	/// The Pack=8 setting and field order must match the native definition, or later fields are
	/// read from the wrong offsets.
	/// </summary>
	[Guid("DDA0791D-35FB-43AD-8F22-1D0FCD1563A1")]
	[StructLayout(LayoutKind.Sequential, Pack=8)]
	public struct ResPosAPI_CreditCard
	{
		[MarshalAs(UnmanagedType.BStr)]
		public string CCAcctNumber ;

		public DateTime CCExpirationDate ;

		[MarshalAs(UnmanagedType.BStr)]
		public string CCAuthorizationCode ;

		public DateTime CCStartDate ;

		public short CCIssueNumber ;

		[MarshalAs(UnmanagedType.BStr)]
		public string CCTrack1Data ;

		[MarshalAs(UnmanagedType.BStr)]
		public string CCTrack2Data ;

		[MarshalAs(UnmanagedType.BStr)]
		public string CCTrack3Data ;

		[MarshalAs(UnmanagedType.BStr)]
		public string CCBaseAmount ;

		[MarshalAs(UnmanagedType.BStr)]
		public string CCTipAmount ;

		[MarshalAs(UnmanagedType.BStr)]
		public string CCCVVNumber ;

		[MarshalAs(UnmanagedType.BStr)]
		public string CCAddressVerification ;
	}
}
