/*
 * Tender record used by PostTransactionEx and AddToExistingCheckEx. It matches
 * ResPosAPI_TmedDetailItem except that its last field is an embedded ResPosAPI_EPayment rather
 * than a card record.
 */
using System;
using System.Runtime.InteropServices;
namespace TalbeDor.DataAccess.Api.ApiCom
{
	[Guid("8187EE78-6F7D-40AD-B2C9-606DB187FA5C")]
	[StructLayout(LayoutKind.Sequential, Pack=8)]
	public struct ResPosAPI_TmedDetailItemEx
	{
		public int TmedObjectNum ;

		[MarshalAs(UnmanagedType.BStr)]
		public string TmedPartialPayment ;

		[MarshalAs(UnmanagedType.BStr)]
		public string TmedReference ;

		public ResPosAPI_EPayment TmedEPayment ;
	}
}
