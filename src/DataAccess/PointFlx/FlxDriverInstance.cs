/*
 * Loads a native card-terminal driver library at run time and exposes its stdcall exports as typed
 * .NET methods. The constructor stores the module handle in pDll. On every call, each wrapper
 * method looks up its decorated export by name with GetProcAddress, turns the address into a
 * private delegate type with Marshal.GetDelegateForFunctionPointer, and invokes it. Callbacks run
 * the other way: the caller assigns the public delegate fields, and RegisterCallBacks then hands
 * each non-null one to the driver's registration export. Dispose frees the module, so every
 * wrapper call and the registration must happen between construction and Dispose.
 */
using System;
using System.Runtime.InteropServices;

namespace TalbeDor.DataAccess.PointFlx
{
    public class FlxDriverInstance : IDisposable
    {
        //This is the pointer to the dll.
        //This is what keeps track of this instance of the driver.
        private IntPtr pDll;

        /// <summary>
        /// Fixed 20-byte block passed by reference to GetDCProperties. Pack = 1 together with the
        /// fixed array keeps its unmanaged size at exactly 20 bytes with no padding, so the driver
        /// sees one contiguous buffer.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct STAN
        {
            public fixed byte data[20];
        }

        /// <summary>
        /// Fixed 1000-byte block that TerminalProperties passes by reference, so the driver works
        /// on these bytes in place. The length argument of that call travels separately and is
        /// forwarded as given, beside this 1000-byte buffer.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct TerminalPropertiesData
        {
            public fixed byte data[1000];
        }


        #region  importing fuktions LoadLibrary GetProcAddress FreeLibrary

        /// <summary>
        /// These Win32 loader functions bind the driver by a path chosen at run time rather than
        /// through a static DllImport. Every export below is reached through the handle LoadLibrary
        /// returns.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("kernel32.dll")]
        public static extern IntPtr LoadLibrary(string dllToLoad);

        [System.Runtime.InteropServices.DllImport("kernel32.dll")]
        public static extern IntPtr GetProcAddress(IntPtr hModule, string procedureName);                   //hModule   Handle to the DLL module that contains the function or variable.

        [System.Runtime.InteropServices.DllImport("kernel32.dll")]                                        //lpProcName Pointer to a null-terminated string containing the function or variable name, or the function's ordinal value.
        public static extern bool FreeLibrary(IntPtr hModule);

        #endregion

        #region  ALL DELEGATES AND DECLARATIONS

        /// <summary>
        /// data arrives as a BSTR and is marshalled into a managed String. rc is passed by
        /// reference, so the callback writes its answer into the driver's variable rather than
        /// returning it.
        /// </summary>
        [UnmanagedFunctionPointerAttribute(CallingConvention.StdCall)]
        public delegate void PrintReceiptDelegate(Int32 receipt_status, [MarshalAs(UnmanagedType.BStr)] String data, ref FLX_RECEIPT_CALLBACK_RETURN_VALUE rc);
        /// <summary>
        /// Holding the delegate in this field keeps it reachable for as long as this instance
        /// lives. This matters because the driver keeps only a function pointer to it, which the
        /// garbage collector does not track.
        /// </summary>
        public PrintReceiptDelegate PrintReceipt;       //Used for registrering the callbackmethod "PrintReceipt" at the flex driver.

        /// <summary>
        /// Signature of the registration export: an FLX_CALLBACK id plus the delegate the driver
        /// should call for it. RegisterCallBacks invokes it once for each assigned callback field.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate void FlxInitCallback(FLX_CALLBACK methodId, Delegate del);

                                                        //This is a part of connect!!
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate CONNECT_RETURN_VALUES FlxConnect(Int32 dummy);


        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate CONNECT_RETURN_VALUES FlxDisconnect();


        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate CONNECT_RETURN_VALUES FlxOpen();


        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate CONNECT_RETURN_VALUES FlxClose();


        /// <summary>
        /// The 24 in the export name covers these six arguments, the last being the pointer that
        /// ref error becomes. The driver can write an error code into error in addition to the
        /// returned RETURN_VALUES.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate RETURN_VALUES FlxCardTransaction(FLX_TRANSTYPE transactionType,
                                                 UInt32 amount,
                                                 FLX_CURR_CODES currencyCode,
                                                 FLX_MERCHANT_INITIATIVE merchantInitiative,
                                                 UInt32 refno,
                                                 ref UInt32 error);

        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate RETURN_VALUES FlxAdministration(FLX_ADMIN_FUNCTION func,
                                                    ref UInt32 error);

        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate RETURN_VALUES FlxCompleteExtCardTransaction(Int32 result);

        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate RETURN_VALUES SetConfigurationDelegate(Int32 setting, Int32 comType, String value, Int32 baud);


        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate void FlxSetTrace(FLX_TRACE_LEVEL level);


        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate Int32 FlxGetDllVersion();                      //flxGetDllVersion

        /// <summary>
        /// refStan travels as a pointer to the 20-byte STAN block. dc_res is a raw pointer handed
        /// to the driver unchanged; the caller owns whatever memory it points to.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate RETURN_VALUES FlxGetDCProperties(Int32 command, ref STAN refStan, IntPtr dc_res);

        /// <summary>
        /// Returns a raw IntPtr rather than a status value. str travels as a pointer to the
        /// 1000-byte TerminalPropertiesData block.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate IntPtr FlxTerminalProperties(FLX_PROPSCOMMAND command, ref TerminalPropertiesData str, UInt32 length, ref UInt32 error);

        //Alot of delegate functions to register with driver.
        //Ive moved the rest of the delegates here.

        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate void SetCarddataDelegate([MarshalAs(UnmanagedType.BStr)] String cPan, FLX_CARDTYPE cardtype, ref FLX_CARDNUMBER_CMD rc);
        public SetCarddataDelegate SetCardData;         //Used for registrering the callbackmethod "SetCardData" at the flex driver.

        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate void DisplayStatusDelegate([MarshalAs(UnmanagedType.BStr)] String cStat, Int32 line);
        public DisplayStatusDelegate DisplayStatus;     //Used for registrering the callbackmethod "DisplayStatus" at the flex driver.

        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate void GetBinaryReceiptDelegate([MarshalAs(UnmanagedType.BStr)] String receipt);
        public GetBinaryReceiptDelegate GetBinaryReceipt;       //Used for registrering the callbackmethod "GetBinaryReceipt" at the flex driver.

        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate void EarlyStanPanDelegate([MarshalAs(UnmanagedType.BStr)] String data);
        public EarlyStanPanDelegate EarlyStanPan;       //Used for registrering the callbackmethod "EarlyStanPan" at the flex driver.

        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate void AbortDelegate(ref FLX_ABORT_CMD abort);
        public AbortDelegate Abort;                     //Used for registrering the callbackmethod "Abort" at the flex driver.

        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate void VerSigConfirmDelegate(ref FLX_SIGNATURE rc);
        public VerSigConfirmDelegate VerSigConfirm;     //Used for registrering the callbackmethod "VerSigConfirm" at the flex driver.

        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate void AdviceFlagDelegate();
        public AdviceFlagDelegate AdviceFlag;           //Used for registrering the callbackmethod "AdviceFlag" at the flex driver.

        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate void SetAmountDelegate(ref UInt32 amount);
        public SetAmountDelegate SetAmount;             //Used for registrering the callbackmethod "SetAmount" at the flex driver.

        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate void MenuDelegate(Char command, Int32 timeout, Char lines, [MarshalAs(UnmanagedType.BStr)] String cLines);
        public MenuDelegate Menu;                       //Used for registrering the callbackmethod "Menu" at the flex driver.

        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate void MenuResultDelegate(ref Int32 rc, ref Int32 res);
        public MenuResultDelegate MenuResult;           //Used for registrering the callbackmethod "MenuResult" at the flex driver.

        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate void BreakIPDelegate(Int32 sync, ref Int32 rc);
        public BreakIPDelegate BreakIP;                 //Used for registrering the callbackmethod "BreakIP" at the flex driver.

        /// <summary>
        /// code is a by-reference BSTR, so the callback can hand a different string back to the
        /// driver. rc carries the callback's result code back to the driver.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate void StopListDelegate([MarshalAs(UnmanagedType.BStr)] ref String code, ref Int32 rc);
        public StopListDelegate StopList;               //Used for registrering the callbackmethod "StopList" at the flex driver.

        /// <summary>
        /// value and currencyCode are passed by reference, so this callback supplies the amount and
        /// currency for the given type. In GetExtendedAmount the same values arrive by value, for
        /// the application only to read.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate void SetExtendedAmountDelegate(ref UInt32 value, FLX_AMOUNT_TYPE type, ref FLX_CURR_CODES currencyCode);
        public SetExtendedAmountDelegate SetExtendedAmount;    //Used for registrering the callbackmethod "SetExtendedAmount" at the flex driver.

        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate void PreResultDelegate(PRERESULT_RETURN_VALUES result, ref Int32 rc);
        public PreResultDelegate PreResult;             //Used for registrering the callbackmethod "PreResult" at the flex driver.

        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate void AdviceLogDelegate(Int32 length, ref char advicelog);
        public AdviceLogDelegate AdviceLog;             //Used for registrering the callbackmethod "AdviceLog" at the flex driver.

        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate void TimerDelegate(UInt32 remain);
        public TimerDelegate Timer;                     //Used for registrering the callbackmethod "Timer" at the flex driver.

        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate void GetExtendedAmountDelegate(FLX_AMOUNT_TYPE type, UInt32 value, FLX_CURR_CODES currencyCode);
        public GetExtendedAmountDelegate GetExtendedAmount;    //Used for registrering the callbackmethod "GetExtendedAmount" at the flex driver.

        /// <summary>
        /// TokenData is a by-reference SAFEARRAY of bytes, marshalled to and from a managed byte[].
        /// TokenLength and TokenID arrive beside it, and rc carries the callback's answer back.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate void GetTokenDelegate(Int32 TokenLength, [MarshalAs(UnmanagedType.SafeArray)] ref byte[] TokenData, [MarshalAs(UnmanagedType.BStr)] string TokenID, ref FLX_RECEIPT_CALLBACK_RETURN_VALUE rc);
        public GetTokenDelegate GetToken;                    //Used for registrering the callbackmethod "GetToken" at the flex driver.

        /// <summary>
        /// Both arguments are by reference, so the callback supplies the token bytes and their
        /// length to the driver instead of receiving them.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate void PutTokenDelegate(ref Int32 TokenLength, [MarshalAs(UnmanagedType.SafeArray)] ref byte[] TokenData);
        public PutTokenDelegate PutToken;                    //Used for registrering the callbackmethod "PutToken" at the flex driver.

        #endregion





        /// <summary>
        /// Only loads the module; no export is looked up yet. A wrong path therefore does not fail
        /// here: pDll is left as IntPtr.Zero, and the problem shows up at the first wrapper call or
        /// at RegisterCallBacks.
        /// </summary>
        public FlxDriverInstance(string dll)
        {
            pDll = LoadLibrary(dll);
        }


        /// <summary>
        /// The handle stays owned by this instance. Dispose frees it and sets the field to
        /// IntPtr.Zero, so a copy taken from here earlier is stale after Dispose and must not be
        /// freed by its holder.
        /// </summary>
        public IntPtr GetDllPointer()
        {
            return pDll;
        }


        /// <summary>
        /// Frees the module. Any callback still registered with the driver points into managed
        /// code, so the driver must not run after this. A second call frees nothing.
        /// </summary>
        public void Dispose()
        {
            if (pDll != IntPtr.Zero)
                FreeLibrary(pDll);
            pDll = IntPtr.Zero;
        }


        //This is where we tell Flex which callback-methods to use.
        public void RegisterCallBacks()
        {
            // The callback fields must be assigned before this method runs, because only those
            // that are non-null at that moment are passed to the driver. A field assigned later
            // does not reach the driver unless RegisterCallBacks runs again.
            var pInitCallback = GetProcAddress(pDll, "_flxInitCallbackVB@8");
            var initCallback = (FlxInitCallback)Marshal.GetDelegateForFunctionPointer(pInitCallback, typeof(FlxInitCallback));     //FlxInitCallback is begynnelsen på delegaten!!


            // Each check pairs one field with its FLX_CALLBACK id. A null field is skipped, and no
            // registration call is made for that id.
            if (PrintReceipt != null)
            {
                initCallback(FLX_CALLBACK.FLX_CALLBACK_PRINT_RECEIPT, PrintReceipt);
            }
            if (SetCardData != null)
            {
                initCallback(FLX_CALLBACK.FLX_CALLBACK_SET_CARDDATA, SetCardData);
            }
            if (DisplayStatus != null)
            {
                initCallback(FLX_CALLBACK.FLX_CALLBACK_DISPLAY_STATUS, DisplayStatus);
            }
            if (GetBinaryReceipt != null)
            {
                initCallback(FLX_CALLBACK.FLX_CALLBACK_GET_BINARY_RECEIPT, GetBinaryReceipt);
            }
            if (EarlyStanPan != null)
            {
                initCallback(FLX_CALLBACK.FLX_CALLBACK_EARLY_STAN_PAN, EarlyStanPan);
            }
            if (Abort != null)
            {
                initCallback(FLX_CALLBACK.FLX_CALLBACK_ABORT, Abort);
            }

            if (VerSigConfirm != null)
            {
                initCallback(FLX_CALLBACK.FLX_CALLBACK_VERSIGCONFIRM, VerSigConfirm);
            }

            if (AdviceFlag != null)
            {
                initCallback(FLX_CALLBACK.FLX_CALLBACK_ADVICEFLAG, AdviceFlag);
            }
            if (SetAmount != null)
            {
                initCallback(FLX_CALLBACK.FLX_CALLBACK_SET_AMOUNT, SetAmount);
            }
            if (Menu != null)
            {
                initCallback(FLX_CALLBACK.FLX_CALLBACK_MENU, Menu);
            }
            if (MenuResult != null)
            {
                initCallback(FLX_CALLBACK.FLX_CALLBACK_MENURESULT, MenuResult);
            }
            if (BreakIP != null)
            {
                initCallback(FLX_CALLBACK.FLX_CALLBACK_BREAK_IP, BreakIP);
            }
            if (StopList != null)
            {
                initCallback(FLX_CALLBACK.FLX_CALLBACK_STOPLIST, StopList);
            }
            if (SetExtendedAmount != null)
            {
                initCallback(FLX_CALLBACK.FLX_CALLBACK_SET_EXTENDED_AMOUNT, SetExtendedAmount);
            }
            if (PreResult != null)
            {
                initCallback(FLX_CALLBACK.FLX_CALLBACK_PRE_RESULT, PreResult);
            }
            if (AdviceLog != null)
            {
                initCallback(FLX_CALLBACK.FLX_CALLBACK_ADVICELOG, AdviceLog);
            }
            if (Timer != null)
            {
                initCallback(FLX_CALLBACK.FLX_CALLBACK_TIMER, Timer);
            }
            if (GetExtendedAmount != null)
            {
                initCallback(FLX_CALLBACK.FLX_CALLBACK_GET_EXTENDED_AMOUNT, GetExtendedAmount);
            }
            if (GetToken != null)
            {
                initCallback(FLX_CALLBACK.FLX_CALLBACK_GET_TOKEN, GetToken);
            }
            if (PutToken != null)
            {
                initCallback(FLX_CALLBACK.FLX_CALLBACK_PUT_TOKEN, PutToken);
            }
        }


        #region ALL methods IMPLEMENTATIONE



        public CONNECT_RETURN_VALUES Connect(Int32 dummy)
        {
            // Every wrapper repeats this lookup, convert and invoke sequence on each call, with no
            // caching. If the export is absent, GetProcAddress returns IntPtr.Zero and
            // GetDelegateForFunctionPointer throws instead of calling anything. dummy is forwarded
            // unchanged.
            IntPtr pAddressOfFunctionToCall = GetProcAddress(pDll, "_flxConnectVB@4");
            FlxConnect connectdelegate = (FlxConnect)Marshal.GetDelegateForFunctionPointer(pAddressOfFunctionToCall, typeof(FlxConnect));

            return connectdelegate(dummy);

        }

        public CONNECT_RETURN_VALUES Disconnect()
        {
            IntPtr pAddressOfFunctionToCall = GetProcAddress(pDll, "_flxDisconnectVB@0");
            FlxDisconnect disconnectdelegate = (FlxDisconnect)Marshal.GetDelegateForFunctionPointer(pAddressOfFunctionToCall, typeof(FlxDisconnect));

            return disconnectdelegate();

        }

        public CONNECT_RETURN_VALUES Open()
        {
            IntPtr pAddressOfFunctionToCall = GetProcAddress(pDll, "_flxOpenVB@0");
            FlxOpen OpenDelegate = (FlxOpen)Marshal.GetDelegateForFunctionPointer(pAddressOfFunctionToCall, typeof(FlxOpen));

            return OpenDelegate();


        }

        public CONNECT_RETURN_VALUES Close()
        {
            IntPtr pAddressOfFunctionToCall = GetProcAddress(pDll, "_flxCloseVB@0");
            FlxClose CloseDelegate = (FlxClose)Marshal.GetDelegateForFunctionPointer(pAddressOfFunctionToCall, typeof(FlxClose));

            return CloseDelegate();
        }





        /// <summary>
        /// Arguments reach the driver in exactly this order. The RETURN_VALUES result is returned
        /// unchanged, and error holds whatever the driver wrote into it.
        /// </summary>
        public RETURN_VALUES CardTransaction(FLX_TRANSTYPE transactionType,
                                                  UInt32 amount,
                                                  FLX_CURR_CODES currencyCode,
                                                  FLX_MERCHANT_INITIATIVE merchantInitiative,
                                                  UInt32 refno,
                                                  ref UInt32 error)
        {
            IntPtr pAddressOfFunctionToCall = GetProcAddress(pDll, "_flxCardTransactionVB@24");
            FlxCardTransaction cardTransactionDelegate = (FlxCardTransaction)Marshal.GetDelegateForFunctionPointer(pAddressOfFunctionToCall, typeof(FlxCardTransaction));

            return cardTransactionDelegate(transactionType, amount, currencyCode, merchantInitiative, refno, ref error);
        }




        /// <summary>
        /// func selects the driver's administration function. error is written back by the driver
        /// through the reference, as in CardTransaction.
        /// </summary>
        public RETURN_VALUES Administration(FLX_ADMIN_FUNCTION func,
                                                  ref UInt32 error)
        {
            IntPtr pAddressOfFunctionToCall = GetProcAddress(pDll, "_flxAdministrationVB@8");
            FlxAdministration administrationDelegate = (FlxAdministration)Marshal.GetDelegateForFunctionPointer(pAddressOfFunctionToCall, typeof(FlxAdministration));

            return administrationDelegate(func, ref error);
        }

        public RETURN_VALUES CompleteExtCardTransaction(Int32 result)
        {
            IntPtr pAddressOfFunctionToCall = GetProcAddress(pDll, "_flxCompleteExtCardTransactionVB@4");
            FlxCompleteExtCardTransaction completeExtCardTransactionDelegate = (FlxCompleteExtCardTransaction)Marshal.GetDelegateForFunctionPointer(pAddressOfFunctionToCall, typeof(FlxCompleteExtCardTransaction));

            return completeExtCardTransactionDelegate(result);
        }

        /// <summary>
        /// The export name says 16 bytes, which is four 4-byte arguments. setting (a DRIVER_PATH)
        /// selects what value is: the terminal's port or address, or the log directory. The value
        /// String is marshalled with the default string marshalling for delegates.
        /// </summary>
        public RETURN_VALUES SetConfiguration(Int32 setting, Int32 comType, String value, Int32 baud)
        {
            IntPtr pAddressOfFunctionToCall = GetProcAddress(pDll, "_flxSetConfigurationVB@16");
            SetConfigurationDelegate setConfigurationDelegate = (SetConfigurationDelegate)Marshal.GetDelegateForFunctionPointer(pAddressOfFunctionToCall, typeof(SetConfigurationDelegate));

            return setConfigurationDelegate(setting, comType, value, baud);
        }

        /// <summary>
        /// The export returns nothing, so this method cannot tell whether the new trace level was
        /// accepted.
        /// </summary>
        public void SetTrace(FLX_TRACE_LEVEL level)
        {
            IntPtr pAddressOfFunctionToCall = GetProcAddress(pDll, "_flxSetTraceVB@4");
            FlxSetTrace SetTraceDelegate = (FlxSetTrace)Marshal.GetDelegateForFunctionPointer(pAddressOfFunctionToCall, typeof(FlxSetTrace));

            SetTraceDelegate(level);
        }

        /// <summary>
        /// command and dc_res are forwarded as given. refStan is passed by reference, so the driver
        /// can read or write the caller's 20-byte STAN in place.
        /// </summary>
        public RETURN_VALUES GetDCProperties(Int32 command, ref STAN refStan, IntPtr dc_res)
        {
            IntPtr pAddressOfFunctionToCall = GetProcAddress(pDll, "_flxGetDCPropertiesVB@12");
            FlxGetDCProperties flxGetDCPropertiesdelegate = (FlxGetDCProperties)Marshal.GetDelegateForFunctionPointer(pAddressOfFunctionToCall, typeof(FlxGetDCProperties));

            return flxGetDCPropertiesdelegate(command, ref refStan, dc_res);
        }



        /// <summary>
        /// The IntPtr from the driver is handed back raw, without conversion. error is written
        /// through the reference, and str is changed in place in the caller's buffer.
        /// </summary>
        public IntPtr TerminalProperties(FLX_PROPSCOMMAND command, ref TerminalPropertiesData str, uint length, ref uint error)
        {
            IntPtr pAddressOfFunctionToCall = GetProcAddress(pDll, "_flxTerminalPropertiesVB@16");
            FlxTerminalProperties flxTerminalPropertiesdelegate = (FlxTerminalProperties)Marshal.GetDelegateForFunctionPointer(pAddressOfFunctionToCall, typeof(FlxTerminalProperties));

            return flxTerminalPropertiesdelegate(command, ref str, length, ref error);


        }





        /// <summary>
        /// Returns the Int32 from the export exactly as the driver reports it, with no decoding.
        /// </summary>
        public int GetDllVersion()
        {
            IntPtr pAddressOfFunctionToCall = GetProcAddress(pDll, "_flxGetDllVersionVB@0");
            FlxGetDllVersion flxGetDllVersionDelegate = (FlxGetDllVersion)Marshal.GetDelegateForFunctionPointer(pAddressOfFunctionToCall, typeof(FlxGetDllVersion));

            return flxGetDllVersionDelegate();
        }





        #endregion


    }
}
