/*
 * Groups a combo's own menu item, its object number, its main item and a SAFEARRAY of side items;
 * each side item is a full ResPosAPI_MenuItem with its own condiments.
 */
using System;
using System.Runtime.InteropServices;
namespace TalbeDor.DataAccess.Api.ApiCom
{
	[Guid("09444F3D-A859-42F3-BDF8-54D9242C3227")]
	[StructLayout(LayoutKind.Sequential, Pack=4)]
	public struct ResPosAPI_ComboMeal
	{
		public ResPosAPI_MenuItem ComboMealMenuItem ;

		public int ComboMealObjectNum ;

		public ResPosAPI_MenuItem ComboMealMainItem ;

		[MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_RECORD)]
		public ResPosAPI_MenuItem[] SideItems ;
	}
}
