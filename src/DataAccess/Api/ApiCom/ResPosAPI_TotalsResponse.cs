/*
 * Receives the totals that transaction calls write back through pTotalsResponse: subtotal, tax,
 * other totals, automatic service charge and total due. Each is a BSTR that the caller must parse
 * before doing arithmetic.
 */
using System;
using System.Runtime.InteropServices;
namespace TalbeDor.DataAccess.Api.ApiCom
{
	[Guid("BC7266BC-7528-4C45-B098-D5D044E29AE9")]
	[StructLayout(LayoutKind.Sequential, Pack=4)]
	public struct ResPosAPI_TotalsResponse
	{
		[MarshalAs(UnmanagedType.BStr)]
		public string TotalsSubTotal ;

		[MarshalAs(UnmanagedType.BStr)]
		public string TotalsTaxTotals ;

		[MarshalAs(UnmanagedType.BStr)]
		public string TotalsOtherTotals ;

		[MarshalAs(UnmanagedType.BStr)]
		public string TotalsAutoSvcChgTotals ;

		[MarshalAs(UnmanagedType.BStr)]
		public string TotalsTotalDue ;
	}
}
