/*
 * Describes a service charge by its object number, with its amount-or-percent and reference as
 * text; it is passed In/Out with the transaction calls.
 */
using System;
using System.Runtime.InteropServices;
namespace TalbeDor.DataAccess.Api.ApiCom
{
	[Guid("BB9314C0-EB8D-4789-B956-B822A685F178")]
	[StructLayout(LayoutKind.Sequential, Pack=4)]
	public struct ResPosAPI_SvcCharge
	{
		public int SvcChgObjectNum ;

		[MarshalAs(UnmanagedType.BStr)]
		public string SvcChgAmountOrPercent ;

		[MarshalAs(UnmanagedType.BStr)]
		public string SvcChgReference ;
	}
}
