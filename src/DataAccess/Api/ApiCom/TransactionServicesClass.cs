/*
 * Declares a COM class whose methods build, total, post, void and print guest checks through a COM
 * server. Each method is an extern stub: the runtime forwards the call to the COM object and
 * marshals the arguments both ways. Struct arrays travel as SAFEARRAYs of records, and string
 * lists as SAFEARRAYs of BSTRs. Every parameter marked In and Out is copied back after the call,
 * so callers read results from the same variables they passed in.
 */
namespace TalbeDor.DataAccess.Api.ApiCom {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// The Guid is the CLSID used when the class is created with new, and ComImport makes the
    /// runtime activate the registered COM object. With ClassInterfaceType.None no class interface
    /// is exposed, so the members are reached through the two listed interfaces.
    /// </summary>
    [Guid("98D00E40-A787-4B18-B3AC-507DDD1E6966")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComImport()]
    public class TransactionServicesClass : ITransactionServices, IGetCheckInfo {
        /// <summary>
        /// The check header, menu items, combo meals, service charge, subtotal discount, tender
        /// detail and totals are all in-out, so any of them may come back changed.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddToExistingCheck([In()] [Out()] ref ResPosAPI_GuestCheck pGuestCheck, [In()] [Out()] [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_RECORD)] ref ResPosAPI_MenuItem[] ppMenuItems, [In()] [Out()] [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_RECORD)] ref ResPosAPI_ComboMeal[] ppComboMeals, [In()] [Out()] ref ResPosAPI_SvcCharge pServiceChg, [In()] [Out()] ref ResPosAPI_Discount pSubTotalDiscount, [In()] [Out()] ref ResPosAPI_TmedDetailItem pTmedDetail, [In()] [Out()] ref ResPosAPI_TotalsResponse pTotalsResponse);
        
        /// <summary>
        /// Differs from AddToExistingCheck in taking the extended tender detail type and in
        /// returning two more BSTR arrays, the check print lines and the voucher output.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddToExistingCheckEx([In()] [Out()] ref ResPosAPI_GuestCheck pGuestCheck, [In()] [Out()] [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_RECORD)] ref ResPosAPI_MenuItem[] ppMenuItems, [In()] [Out()] [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_RECORD)] ref ResPosAPI_ComboMeal[] ppComboMeals, [In()] [Out()] ref ResPosAPI_SvcCharge pServiceChg, [In()] [Out()] ref ResPosAPI_Discount pSubTotalDiscount, [In()] [Out()] ref ResPosAPI_TmedDetailItemEx pTmedDetailEx, [In()] [Out()] ref ResPosAPI_TotalsResponse pTotalsResponse, [In()] [Out()] [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_BSTR)] ref string[] ppCheckPrintLines, [In()] [Out()] [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_BSTR)] ref string[] ppVoucherOutput);
        
        /// <summary>
        /// Takes no guest check. Revenue center, order type and employee go in by value only, and
        /// the result comes back through the in-out totals response.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void CalculateTransactionTotals([In()] [Out()] [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_RECORD)] ref ResPosAPI_MenuItem[] ppMenuItems, [In()] [Out()] [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_RECORD)] ref ResPosAPI_ComboMeal[] ppComboMeals, [In()] [Out()] ref ResPosAPI_SvcCharge pServiceChg, [In()] [Out()] ref ResPosAPI_Discount pSubTotalDiscount, [In()] int revenueCenterObjectNum, [In()] short orderType, [In()] int employeeObjectNum, [In()] [Out()] ref ResPosAPI_TotalsResponse pTotalsResponse);
        
        /// <summary>
        /// Job IDs go in as a SAFEARRAY of 32-bit integers, and the status records come back
        /// through the second by-ref array.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void CheckPrintJobStatus([In()] [Out()] [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_I4)] ref int[] ppJobIdList, [In()] [Out()] [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_RECORD)] ref ResPrintAPI_PrintJobStatus[] ppJobStatusList);
        
        /// <summary>
        /// The employee object number is input only, while the summary array is passed by ref so
        /// the array returned by the server replaces the caller's.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetOpenChecks([In()] int employeeObjectNum, [In()] [Out()] [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_RECORD)] ref ResPosAPI_CheckSummary[] ppCheckSummaryArray);
        
        /// <summary>
        /// Check sequence, employee and tender object numbers are inputs, and the print lines,
        /// guest check and totals are in-out.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetPrintedCheck([In()] int CheckSeq, [In()] int EmplObjectNum, [In()] int TmedObjectNum, [In()] [Out()] [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_BSTR)] ref string[] ppCheckPrintLines, [In()] [Out()] ref ResPosAPI_GuestCheck pGuestCheck, [In()] [Out()] ref ResPosAPI_TotalsResponse pTotalsResponse);
        
        /// <summary>
        /// Has the same parameter list and marshaling as AddToExistingCheck and differs only in the
        /// COM method it reaches.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PostTransaction([In()] [Out()] ref ResPosAPI_GuestCheck pGuestCheck, [In()] [Out()] [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_RECORD)] ref ResPosAPI_MenuItem[] ppMenuItems, [In()] [Out()] [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_RECORD)] ref ResPosAPI_ComboMeal[] ppComboMeals, [In()] [Out()] ref ResPosAPI_SvcCharge pServiceChg, [In()] [Out()] ref ResPosAPI_Discount pSubTotalDiscount, [In()] [Out()] ref ResPosAPI_TmedDetailItem pTmedDetail, [In()] [Out()] ref ResPosAPI_TotalsResponse pTotalsResponse);
        
        /// <summary>
        /// Has the same parameter list as AddToExistingCheckEx, including the returned print lines
        /// and voucher output.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PostTransactionEx([In()] [Out()] ref ResPosAPI_GuestCheck pGuestCheck, [In()] [Out()] [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_RECORD)] ref ResPosAPI_MenuItem[] ppMenuItems, [In()] [Out()] [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_RECORD)] ref ResPosAPI_ComboMeal[] ppComboMeals, [In()] [Out()] ref ResPosAPI_SvcCharge pServiceChg, [In()] [Out()] ref ResPosAPI_Discount pSubTotalDiscount, [In()] [Out()] ref ResPosAPI_TmedDetailItemEx pTmedDetailEx, [In()] [Out()] ref ResPosAPI_TotalsResponse pTotalsResponse, [In()] [Out()] [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_BSTR)] ref string[] ppCheckPrintLines, [In()] [Out()] [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_BSTR)] ref string[] ppVoucherOutput);
        
        /// <summary>
        /// Takes only the guest check, in-out, so whatever the server writes back lands in the
        /// caller's structure.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void VoidTransaction([In()] [Out()] ref ResPosAPI_GuestCheck pGuestCheck);
    }
}
