/*
 * Pairs one item definition with a SAFEARRAY of condiment definitions. Condiments use the same
 * definition record, so each one can carry its own discount.
 */
using System;
using System.Runtime.InteropServices;
namespace TalbeDor.DataAccess.Api.ApiCom
{
	[Guid("1FB472E8-1FCF-4C7C-903F-E6F025444C8A")]
	[StructLayout(LayoutKind.Sequential, Pack=4)]
	public struct ResPosAPI_MenuItem
	{
		public ResPosAPI_MenuItemDefinition MenuItem ;

		[MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_RECORD)]
		public ResPosAPI_MenuItemDefinition[] Condiments ;
	}
}
