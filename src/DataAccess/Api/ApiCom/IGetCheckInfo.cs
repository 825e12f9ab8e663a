/*
 * COM interop declarations for reading check data from the point-of-sale: one IUnknown-based
 * interface and three enums with fixed GUIDs.
 */
namespace TalbeDor.DataAccess.Api.ApiCom
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// With ComImport, methods map to vtable slots by declaration order, so these methods must not
    /// be reordered and nothing may be inserted before them.
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("ACB7AD4C-277B-467B-9EB6-FD174CB1DADC"), TypeLibType(TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FOleAutomation)]
    public interface IGetCheckInfo
    {
        /// <summary>
        /// The summary array goes in and comes back by ref as a SafeArray of records, replacing the
        /// caller's array.
        /// </summary>
        void GetOpenChecks([In] int employeeObjectNum, [Out, In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_RECORD)] ref ResPosAPI_CheckSummary[] ppCheckSummaryArray);
        /// <summary>
        /// Print lines come back as a SafeArray of BSTRs, and the guest check and totals are
        /// updated in place.
        /// </summary>
        void GetPrintedCheck([In] int CheckSeq, [In] int EmplObjectNum, [In] int TmedObjectNum, [Out, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_BSTR), In] ref string[] ppCheckPrintLines, [In, Out] ref ResPosAPI_GuestCheck pGuestCheck, [In, Out] ref ResPosAPI_TotalsResponse pTotalsResponse);
    }

    /// <summary>
    /// Members take implicit values starting at 0 in order, so inserting or reordering one changes
    /// the numbers sent across COM.
    /// </summary>
    [Guid("4BD7A799-2E49-4C5C-BDDF-0DD75C42CF46")]
    public enum EAccountDataSource
    {
        SOURCE_UNDEFINED,
        MAGNETIC_STRIPE,
        RFID_TRACK_DATA_RULES,
        RFID_M_CHIP_RULES,
        MANUALLY_KEYED_TRACK_1_CAPABLE,
        MANUALLY_KEYED_TRACK_2_CAPABLE,
        MANUALLY_KEYED_NO_CARD_READER
    }

    [Guid("2E9A2123-B0FC-429F-8888-7F047CE7DD57")]
    public enum EAccountType
    {
        ACCOUNT_TYPE_UNDEFINED,
        CHECKING,
        SAVINGS
    }

    [Guid("D75FAA8E-E269-4514-AE90-6F1E2D705E1A")]
    public enum EPaymentDirective
    {
        NO_E_PAYMENT,
        CREDIT_AUTHORIZE_ONLY,
        CREDIT_AUTHORIZE_AND_PAY,
        DEBIT_AUTHORIZE_ONLY,
        DEBIT_AUTHORIZE_AND_PAY,
        STORED_VALUE_CARD_AUTHORIZE,
        STORED_VALUE_CARD_REDEEM,
        GET_DEBIT_CANCEL_VOUCHER
    }
    
}
