/*
 * Describes one discount by its object number, an amount-or-percent text and a reference. It is
 * used for the subtotal discount and, inside ResPosAPI_MenuItemDefinition, for each item.
 */
using System;
using System.Runtime.InteropServices;
namespace TalbeDor.DataAccess.Api.ApiCom
{
	[Guid("982697BD-8747-4479-B28A-EAE114C74AD6")]
	[StructLayout(LayoutKind.Sequential, Pack=4)]
	public struct ResPosAPI_Discount
	{
		public int DiscObjectNum ;

		[MarshalAs(UnmanagedType.BStr)]
		public string DiscAmountOrPercent ;

		[MarshalAs(UnmanagedType.BStr)]
		public string DiscReference ;
	}
}
