/*
 * Describes one ordered item by object number and menu level, with an optional override price,
 * weight and reference as text.
 */
using System;
using System.Runtime.InteropServices;
namespace TalbeDor.DataAccess.Api.ApiCom
{
	[Guid("D3278299-C25C-43F2-B038-5C5A0075B102")]
	[StructLayout(LayoutKind.Sequential, Pack=4)]
	public struct ResPosAPI_MenuItemDefinition
	{
		public int MiObjectNum ;

		public int MiMenuLevel ;

		[MarshalAs(UnmanagedType.BStr)]
		public string MiOverridePrice ;

		[MarshalAs(UnmanagedType.BStr)]
		public string MiWeight ;

		[MarshalAs(UnmanagedType.BStr)]
		public string MiReference ;

		/// <summary>
		/// The discount is embedded by value, so its fields are laid out inline within this record.
		/// </summary>
		public ResPosAPI_Discount ItemDiscount ;
	}
}
