/*
 * Declares the COM interface for orders. Menu items, combo meals, a service charge and a subtotal
 * discount go in, and totals, check data and printed output come back through the same
 * by-reference arguments. CalculateTransactionTotals fills a totals record without taking a guest
 * check. The Post and AddToExisting methods take a guest check and a tender record, and
 * VoidTransaction takes only a check. The Ex variants swap the tender record for one with
 * electronic payment fields and add two string arrays for output.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace TalbeDor.DataAccess.Api.ApiCom
{
	/// <summary>
	/// The interface is IUnknown-based, so declaration order defines the vtable slots; new methods
	/// must not be inserted or reordered, or every later call reaches the wrong native entry.
	/// </summary>
	[Guid("659D709B-180F-4F1F-9251-435A0B6ABB88")]
	[TypeLibType(TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FOleAutomation)]
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface ITransactionServices
	{
		/// <summary>
		/// Arrays travel as SAFEARRAYs of records. Every parameter is In/Out, so the caller reads
		/// the computed totals from pTotalsResponse after the call, and the item arrays may also
		/// come back changed.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void CalculateTransactionTotals([In, Out, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_RECORD)]
			ref ResPosAPI_MenuItem[] ppMenuItems, [In, Out, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_RECORD)]
			ref ResPosAPI_ComboMeal[] ppComboMeals, [In, Out]
			ref ResPosAPI_SvcCharge pServiceChg, [In, Out]
			ref ResPosAPI_Discount pSubTotalDiscount, [In]
			int revenueCenterObjectNum, [In]
			short orderType, [In]
			int employeeObjectNum, [In, Out]
			ref ResPosAPI_TotalsResponse pTotalsResponse);

		/// <summary>
		/// PostTransaction and AddToExistingCheck have identical parameter lists, so the compiler
		/// cannot catch a call to the wrong one; only the invoked slot differs.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void PostTransaction([In, Out]
			ref ResPosAPI_GuestCheck pGuestCheck, [In, Out, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_RECORD)]
			ref ResPosAPI_MenuItem[] ppMenuItems, [In, Out, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_RECORD)]
			ref ResPosAPI_ComboMeal[] ppComboMeals, [In, Out]
			ref ResPosAPI_SvcCharge pServiceChg, [In, Out]
			ref ResPosAPI_Discount pSubTotalDiscount, [In, Out]
			ref ResPosAPI_TmedDetailItem pTmedDetail, [In, Out]
			ref ResPosAPI_TotalsResponse pTotalsResponse);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void AddToExistingCheck([In, Out]
			ref ResPosAPI_GuestCheck pGuestCheck, [In, Out, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_RECORD)]
			ref ResPosAPI_MenuItem[] ppMenuItems, [In, Out, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_RECORD)]
			ref ResPosAPI_ComboMeal[] ppComboMeals, [In, Out]
			ref ResPosAPI_SvcCharge pServiceChg, [In, Out]
			ref ResPosAPI_Discount pSubTotalDiscount, [In, Out]
			ref ResPosAPI_TmedDetailItem pTmedDetail, [In, Out]
			ref ResPosAPI_TotalsResponse pTotalsResponse);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void VoidTransaction([In, Out]
			ref ResPosAPI_GuestCheck pGuestCheck);

		/// <summary>
		/// ppJobIdList is a SAFEARRAY of 32-bit ids, the same element type as
		/// ResPosAPI_GuestCheck.pPrintJobIds. ppJobStatusList returns status records.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void CheckPrintJobStatus([In, Out, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_I4)]
			ref int[] ppJobIdList, [In, Out, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_RECORD)]
			ref ResPrintAPI_PrintJobStatus[] ppJobStatusList);

		/// <summary>
		/// Differs from PostTransaction in two ways: it takes ResPosAPI_TmedDetailItemEx in place
		/// of ResPosAPI_TmedDetailItem, and it adds two BSTR arrays, ppCheckPrintLines and
		/// ppVoucherOutput, that the caller reads after return.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void PostTransactionEx([In, Out]
			ref ResPosAPI_GuestCheck pGuestCheck, [In, Out, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_RECORD)]
			ref ResPosAPI_MenuItem[] ppMenuItems, [In, Out, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_RECORD)]
			ref ResPosAPI_ComboMeal[] ppComboMeals, [In, Out]
			ref ResPosAPI_SvcCharge pServiceChg, [In, Out]
			ref ResPosAPI_Discount pSubTotalDiscount, [In, Out]
			ref ResPosAPI_TmedDetailItemEx pTmedDetailEx, [In, Out]
			ref ResPosAPI_TotalsResponse pTotalsResponse, [In, Out, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_BSTR)]
			ref string[] ppCheckPrintLines, [In, Out, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_BSTR)]
			ref string[] ppVoucherOutput);

		/// <summary>
		/// Has the same parameter list as PostTransactionEx; keep both in step with their non-Ex
		/// counterparts when the shared records change.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void AddToExistingCheckEx([In, Out]
			ref ResPosAPI_GuestCheck pGuestCheck, [In, Out, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_RECORD)]
			ref ResPosAPI_MenuItem[] ppMenuItems, [In, Out, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_RECORD)]
			ref ResPosAPI_ComboMeal[] ppComboMeals, [In, Out]
			ref ResPosAPI_SvcCharge pServiceChg, [In, Out]
			ref ResPosAPI_Discount pSubTotalDiscount, [In, Out]
			ref ResPosAPI_TmedDetailItemEx pTmedDetailEx, [In, Out]
			ref ResPosAPI_TotalsResponse pTotalsResponse, [In, Out, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_BSTR)]
			ref string[] ppCheckPrintLines, [In, Out, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_BSTR)]
			ref string[] ppVoucherOutput);
	}
}
