namespace TalbeDor.DataAccess.PointFlx
{
    using System;
    using System.Linq;
    using System.Runtime.InteropServices;
    
    /// <summary>
    ///Connection state that is returned as :  GetConnectionState()
    /// </summary>
    public enum CONNECTION_STATE
    {
        //0 No specific meaning, but defines the case of which a Flx 
        //instance is present, but has never been connected to a Quantum terminal
        DISCONNECTED = 0,
        //1 Connected to a terminal
        CONNECTED,
        //2 Connected to a terminal, and the API is ready for another function to be called\n
        OPEN,
        //3 Not Possible. Used in the API callback functions only.\n
        OPEN_NP
    }
    /// <summary>
    /// Communication type used to reach the terminal
    /// </summary>
    public enum COM_TYPE
    {
        /// <summary>
        /// Values start at 1, so 0 is not a valid communication type.
        /// </summary>
        RS232_COMM = 1,
        ETHERNET_COMM = 2
    }
    /// <summary>
    /// Administrative functions
    /// </summary>
    public enum FLX_ADMIN_FUNCTION
    {
        /// <summary>
        /// ADMIN_MAX follows the implicitly numbered members, so inserting a member shifts every
        /// later value and ADMIN_MAX; the values must match the terminal library.
        /// </summary>
        ADMIN_NOTSET = 0,   					//FlxAdministration
        ADMIN_ENDOFDAY,						//FlxAdministration
        ADMIN_ENDOFDAYLOG,						//FlxAdministration
        ADMIN_REPORT_TERMINALREPORT,			//FlxAdministration
        ADMIN_REPORT_TOTALS,					//FlxAdministration
        ADMIN_REPORT_LOG,						//FlxAdministration
        ADMIN_REPORT_OLDLOG,					//FlxAdministration
        ADMIN_LASTRECEIPT,						//FlxAdministration
        ADMIN_UNLOCK_RECEIPT,					//FlxAdministration
        ADMIN_CLOCKSYNCPBS,      				//FlxAdministration
        ADMIN_CLOCKSYNCPOINT,    				//FlxAdministration
        ADMIN_SENDLOG,          				//FlxAdministration
        ADMIN_CLEARDATASTORE,   				//FlxAdministration
        ADMIN_DOWNLOADPROGRAM,  				//FlxAdministration
        ADMIN_DOWNLOADPARAM,    				//FlxAdministration
        ADMIN_DOWNLOADPAN,      				//FlxAdministration
        ADMIN_DOWNLOADTLCMDB,   				//FlxAdministration
        ADMIN_RESTORETLCMDB,    				//FlxAdministration
    
        /// <summary>
        /// Numbering continues implicitly from ADMIN_RESTORETLCMDB with no gap.
        /// </summary>
        ADMIN_CONTRASTUP,                     //FlxAdministration
        ADMIN_CONTRASTDOWN,                   //FlxAdministration
        ADMIN_RESTARTTERMINAL,				//FlxAdministration
        ADMIN_EJECTCARD,						//FlxAdministration
        ADMIN_MSC,								//FlxAdministration
        ADMIN_BACKLIGHT_ON,					//FlxAdministration
        ADMIN_BACKLIGHT_OFF,					//FlxAdministration
        ADMIN_NETWORK_REPORT,					//FlxAdministration
        ADMIN_RATES_REPORT,					//FlxAdministration
        ADMIN_GRATUITY_RECEIPT,				//FlxAdministration

        /// <summary>
        /// Numbering continues implicitly from ADMIN_GRATUITY_RECEIPT.
        /// </summary>
        ADMIN_EXCLUDE_DATASTORE_RECORD_WITH_STAN,//FlxAdministration
        ADMIN_ADVICEFORWARDING,					//FlxAdministration
        ADMIN_REPORT_FILE5STATUS,				//FlxAdministration
        ADMIN_RESERVED_FOR_OCX,					//FlxAdministration
        ADMIN_REPORT_PCT,						//FlxAdministration
        ADMIN_DOWNLOADDCCRATES,					//FlxAdministration
        ADMIN_UPDATEPSAM,						//FlxAdministration
        ADMIN_UPDATEFEETABLE,					//FlxAdministration
        ADMIN_UPDATESALT,						//FlxAdministration
        ADMIN_GETADVICERECON,					//FlxAdministration
        ADMIN_SET_BATCH_NUMBERS,				//FlxAdministration
        ADMIN_REPORT_TCS,						//FlxAdministration
        ADMIN_REPORT_TPROPS_CVS,				//FlxAdministration
		ADMIN_EVENTLOG_PRINT,					//FlxAdministration
		ADMIN_EVENTLOG_SEND,					//FlxAdministration
		ADMIN_EVENTLOG_DELETE,					//FlxAdministration
		ADMIN_GETIP_SETTINGS,					//FlxAdministration
		ADMIN_SETIP_SETTINGS,					//FlxAdministration
		/// <summary>
		/// Count marker for the implicit members above, not an operation of its own.
		/// </summary>
		ADMIN_MAX,
        /// <summary>
        /// Explicit values outside the implicit range, so they stay fixed if members are added
        /// before ADMIN_MAX.
        /// </summary>
        ADMIN_GET_DC_PROPERTIES_STAN = 128,
        ADMIN_GETSALT = 999
    }
    /// <summary>
    /// Flx transaction types
    /// </summary>
    public enum FLX_TRANSTYPE
    {
        /// <summary>
        /// Values are implicit from 0 and must match the terminal library, so members must not be
        /// reordered.
        /// </summary>
        FLX_TRANS_PURCHASE = 0,
        FLX_TRANS_REFUND,
        FLX_TRANS_ORIGINAL_AUTH,
        FLX_TRANS_SUPP_AUTH,
        FLX_TRANS_CAPTURE,
        FLX_TRANS_REVERSAL_AUTH,
        FLX_TRANS_PREPAID_PURCHASE,
        FLX_TRANS_PREPAID_REFUND,
        FLX_TRANS_PREPAID_ORIGINAL_AUTH,
        FLX_TRANS_PREPAID_SCAN_PURCHASE,
        FLX_TRANS_PREPAID_SCAN_REFUND,
        FLX_TRANS_PREPAID_SCAN_ORIGINAL_AUTH,
        FLX_TRANS_CANCELLATION,
        /// <summary>
        /// Key-entry bit (as FLX_KEY_ENTRY.KEY_ENTRY), OR-ed onto a purchase or refund.
        /// </summary>
        FLX_TRANS_KEYENTERED = 0x80
    }
    /// <summary>
    /// What SetConfiguration's first argument selects: the terminal's port or address, or the log directory.
    /// </summary>
    public enum DRIVER_PATH
    {
        FLX_COMPORT = 0,
        FLX_LOGDIR = 1
    }
    /// <summary>
    /// Status of a chunk of receipt text: RECEIPT_LINES_MORE when more lines of the receipt follow;
    /// RECEIPT_LINES_START ends a receipt printed ahead of the rest (the copy to sign), RECEIPT_LINES_END the last.
    /// </summary>
    public enum FLX_RECEIPT_STATUS
    {
        RECEIPT_LINES_START = 0,
        RECEIPT_LINES_MORE = 1,
        RECEIPT_LINES_END = 2
    }
    /// <summary>
    /// Flx - return values/error codes from an API function
    /// </summary>
    public enum RETURN_VALUES
    {
        /// <summary>
        /// The gaps (3 to 6, 13 to 15) are deliberate; the values must match the library's codes.
        /// </summary>
        SUCCESS = 0,
        FAILURE = 1,
        FILE_ERROR = 2,
        DATALINKERROR = 7,
        FUNCTION_NOT_POSSIBLE = 8,
        TIMEOUT_IN_COMMUNICATION = 9,
        CONNECT_NO_LICENCE = 10,
        CONNECT_INTERNAL_ERROR = 11,
        CONNECT_SYSTEM_ERROR = 12,
        LOCALCARD_OK = 16,
        LOCALCARD_NOT_OK = 17,
        /// <summary>
        /// Initial value meaning no result has been received yet.
        /// </summary>
        RETURN_INIT_VALUE = 65535
    };

    public enum FLX_SIGNATURE
    {
        /// <summary>
        /// SIGNATURE_NOTYETKNOWN stays at 2 and sits after OK and NOTOK, so 0 and 1 can be read as
        /// a yes or no result.
        /// </summary>
        SIGNATURE_NOTOK = 0,
        SIGNATURE_OK = 1,
        //internal use only
        SIGNATURE_NOTKNOWNYET = 2
    }
    public enum FLX_ABORT_CMD
    {
        /// <summary>
        /// Starts at 1, so 0 is neither command.
        /// </summary>
        FLX_OPERATORWISHTOABORT = 1,
        FLX_OPERATORDONOTWISHTOABORT = 2
    }
    /// <summary>
    /// Determines if Quantum holds a known credit card
    /// </summary>
    public enum FLX_CARDNUMBER_CMD
    {
        /// <summary>
        /// User selected "No"
        /// </summary>
        FLX_CARDNUMBER_NOTOK = 0,
        /// <summary>
        /// User selected the card name
        /// </summary>
        FLX_CARDNUMBER_OK,
        /// <summary>
        /// User selected "Yes" from the card information confirmation prompt
        /// </summary>
        FLX_CARDNUMBER_OK_CONFIRM = 3,
        /// <summary>
        /// Continues from FLX_CARDNUMBER_OK_CONFIRM, so ACTION_0 is 4 and ACTION_16 is 20; value 2
        /// is unused.
        /// </summary>
        FLX_EXTRA_APPLICATION_ACTION_0,
        FLX_EXTRA_APPLICATION_ACTION_1,
        FLX_EXTRA_APPLICATION_ACTION_2,
        FLX_EXTRA_APPLICATION_ACTION_3,
        FLX_EXTRA_APPLICATION_ACTION_4,
        FLX_EXTRA_APPLICATION_ACTION_5,
        FLX_EXTRA_APPLICATION_ACTION_6,
        FLX_EXTRA_APPLICATION_ACTION_7,
        FLX_EXTRA_APPLICATION_ACTION_8,
        FLX_EXTRA_APPLICATION_ACTION_9,
        FLX_EXTRA_APPLICATION_ACTION_10,
        FLX_EXTRA_APPLICATION_ACTION_11,
        FLX_EXTRA_APPLICATION_ACTION_12,
        FLX_EXTRA_APPLICATION_ACTION_13,
        FLX_EXTRA_APPLICATION_ACTION_14,
        FLX_EXTRA_APPLICATION_ACTION_15,
        FLX_EXTRA_APPLICATION_ACTION_16
    }
    /// <summary>
    /// Used to determine DCC flow
    /// </summary>
    public enum FLX_CARDTYPE
    {
        /// <summary>
        /// PBS_CARD is 0 and OTHER_CARD is 1, implicitly.
        /// </summary>
        PBS_CARD = 0,
        OTHER_CARD
    }
    public enum FLX_CURR_CODES
    {
        NOT_SET = 0,
        /// <summary>
        /// Values are ISO 4217 numeric currency codes, not sequential; NOT_SET (0) is the only
        /// non-currency value.
        /// </summary>
        DKK = 208,   /* Danish Krone */
        ISK = 352,   /* Iceland Krona */
        JPY = 392,   /* Yen */
        NOK = 578,   /* Norway Krone */
        SEK = 752,   /* Sweden Krona */
        CHF = 756,   /* Swiss Franc */
        GBP = 826,   /* UK Pound Sterling */
        USD = 840,   /* US Dollar */
        EUR = 978    /* Euro */
    }
    public enum CONNECT_RETURN_VALUES
    {
        /// <summary>
        /// Codes 7 to 12 share their values with RETURN_VALUES, so either enum can interpret them.
        /// </summary>
        CONNECT_OK = 0,
        CONNECT_NO_INIFILE = 1,
        CONNECT_INIFILE_READ_ERROR = 2,
        CONNECT_COMPORTINITFAILURE = 3,
        CONNECT_SW_NOTCOMPATIBLE = 4,
        CONNECT_TERM_NOT_RESP = 5,	//Terminal not responding
        CONNECT_COMPORTOPEN = 6,
        DATA_LINK_ERROR = 7,  //Don't have a set serial port, could be a missing cable
        FUNCTION_NOT_POSSIBLE = 8,	//Missing dll, ConfigFile.ini or serial port setup is not done
        TIMEOUT_IN_COMMUNICATION = 9,
        CONNECT_NO_LICENCE = 10,	//You need a license file, also an obsolete TLCM.auth - File
        CONNECT_INTERNAL_ERROR = 11,
        CONNECT_SYSTEM_ERROR = 12,
        /// <summary>
        /// Code 19 exists only here and not in RETURN_VALUES.
        /// </summary>
        OPEN_NO_RECEIPT = 19,
        /// <summary>
        /// Initial value meaning no connect result has been received yet.
        /// </summary>
        CONNECT_INIT_VALUE = 65535
    }
    /// <summary>
    /// The true definition is located in: c++/common/TFLXInterface.h
    /// </summary>
    public enum FLX_CALLBACK
    {
        /// <summary>
        /// Callbacks number implicitly from 100; the interleaved comments refer to the member above
        /// them, and the order must match the native header.
        /// </summary>
        FLX_CALLBACK_SET_CARDDATA = 100,
        //TLCM-Nets alwayes calls this back, and the user always have to respond.
        //This has an "extended" version: FLX_CALLBACK_SET_EXTENDED_AMOUNT

        FLX_CALLBACK_PRINT_RECEIPT,
        //If the Quantum receipt functionality is disabled, this callback can be used 
        //to receive receipt(s) from TLCM-Net.  The time to call the function back is after TLCM-Net 
        //has finished the function FLXAmount(), FlxRefund(), FlxOriginalAuthorisation(), 
        //FlxFinancialRecord(), FlxReversePrePaid()or FlxPrintParameterReceipt(). 
        //The wished user interface management is defined in flowdescription TDS10.
        //In general TLCM-Net can be requested to print up to 5 receipts in this time frame

        FLX_CALLBACK_DISPLAY_STATUS,
        //Statuscode displayed in user interface

        FLX_CALLBACK_ABORT,
        //notify user about a canceled abortion request (see FlxAbortOperation())
        
        FLX_CALLBACK_EXTCARDCONFIRM,
        //is executed before the callback FLX_CALLBACK_PRINT_RECEIPT during FlxAmount()

        FLX_CALLBACK_VERSIGCONFIRM,
        //Verification of the Signature Confirmation

        FLX_CALLBACK_ADVICEFLAG,
        //This callback is executed  before the customer is asked to use the terminal and 
        //before the entering of card holder type. Until now, the transaction amount has 
        //been shown in the local currency saved in the terminal settings. With this 
        //callback, the transaction amount will be shown in DKK or EUR depending on how the 
        //terminal currency is set. Back in the user application it is possible to toggle 
        //the transaction amount between DKK or EUR, but where the terminal currency is 
        //water by PBS alias Nets DK.

        FLX_CALLBACK_SET_AMOUNT,
        //TLCM-Net always calls this back to ask for the amount of the financial transaction, and the 
        //application always has to respond. This callback has also an "extended" version: 
        //FLX_CALLBACK_SET_EXTENDED_AMOUNT

        FLX_CALLBACK_SET_AMOUNT_FEE,
        /// <summary>
        /// Implicit numbering continues unbroken through the obsolete members, so removing any of
        /// them would renumber every later callback.
        /// </summary>
        FLX_CALLBACK_GET_AMOUNT_FEE,
        FLX_CALLBACK_STATUSTRACE,       //this is a kind of secondard debugging trace 
        FLX_CALLBACK_STATETRACE,        //this is a kind of secondard debugging trace 
        
        FLX_CALLBACK_ADVICELOG,
        //If the advice log limit is reached or a forced advice is received, 
        //this callback is executed. Asynchronous advice log commands can 
        //not be reported. The log commands are
        //TRACE_ERROR_ADVICE, TRACE_ERROR_CORRUPT_ADVICE, TRACE_ERROR_FORCED_ADVICE, 
        //TRACE_ERROR_MULTI_ADVICE_OVERFLOW TRACE_ADVICE_PARAMETER_CHANGED
        
        FLX_CALLBACK_MENU,               //display a menu
        FLX_CALLBACK_MENURESULT,         //return caller decision from a menu option

        /// <summary>
        /// Kept although obsolete, because it holds its numeric slot.
        /// </summary>
        FLX_CALLBACK_GET_BINARY_RECEIPT, //Obsolete
        //This callback is made during execution of purchase, refund or platform cancel transactions 
        //in the case where the transaction is declined by PBS (Result Receipt 1 or 2). It will also be 
        //used in reports. Applications must await this callback before printing a decline receipt or after 
        //reports in order to support the PBS change ‘Log receipt’ functionality (see appendix 22, section 32.2).
        //Without implementing GetBinaryReceipt change ‘LogReceipt’ are not possible anymore. This is a 
        //parameter which is sent to PBS during an Online or resend transaction. If this functionality is not 
        //supported they will send a description!
        
        FLX_CALLBACK_EARLY_STAN_PAN, //Obsolete
        
        FLX_CALLBACK_BREAK_IP,
        FLX_CALLBACK_TIMER,
        FLX_CALLBACK_PUT_TOKEN,          //Obsolete
        FLX_CALLBACK_GET_TOKEN,          //Obsolete

        FLX_CALLBACK_SET_AMOUNT_GRATUITY,
        FLX_CALLBACK_STOPLIST,
        FLX_CALLBACK_PRE_RESULT,
        
        FLX_CALLBACK_SET_ECR_EXTENDED_FUNCTIONS,

        FLX_CALLBACK_HOSTADVICE,
        /// <summary>
        /// Explicit values from 127 upward keep these members fixed whatever the implicit list
        /// above does.
        /// </summary>
        FLX_CALLBACK_SET_EXTENDED_AMOUNT = 127,
        FLX_CALLBACK_GET_EXTENDED_AMOUNT = 128,
        FLX_CALLBACK_EIE_DATA_RECEIVED = 129,
        FLX_CALLBACK_EIE_DATA2HOST = 130,
        FLX_CALLBACK_EXTRA_APP_DATA_RECEIVED = 131
    }
    /// <summary>
    ///  Trace level / Provides additional logging information into the log file.
    /// </summary>
    public enum FLX_TRACE_LEVEL
    {
        /// <summary>
        /// Values start at 1; FLX_NO_TRACE_AT_ALL is 5.
        /// </summary>
        FLX_CONF_PARAM = 1,//With this trace-level, the ECR-application can send configuration parameters (via the functions) 
        //FlxSetAppParameter and FlxSetExtLibParameter to the way to be logged. Using this trace-level will cause no trace and the configured parameters will not be used.
        FLX_CONF_TRACE,//A normal trace level
        FLX_CONF_EXTTRACE,//Additional trace information is logged as well as extended error messages.
        FLX_CONF_EXTTRACE_PLUS,//Includes FLX_CONF_EXTTRACE and even more trace logging.
        FLX_NO_TRACE_AT_ALL//No trace logged
    }
    /// <summary>
    /// This flag describes how the transaction is performed 
    /// </summary>
    public enum FLX_MERCHANT_INITIATIVE
    {
        /// <summary>
        /// PIN = Pin code required, card swiped and PIN code (online) is needed.
        /// </summary>
        MI_PIN,
        /// <summary>
        /// ONLINE  = Online purchase (PIN code), card inserted with chip and online
        /// </summary>
        MI_ONLINE = 0x50,
        /// <summary>
        /// OFFLINE = Offline purchase (PIN offline but always online transaction), card inserted with chip
        /// </summary>
        MI_OFFLINE = 0x60,
        /// <summary>
        /// FORCED_CVM = Signature required, force offline sign on magstripe or chip card
        /// </summary>
        MI_FORCED_CVM = 0x80,
        /// <summary>
        /// FORCED_PIN = PIN required, force online on any card if the capability is PIN
        /// </summary>
        MI_FORCED_PIN,      
        /// <summary>
        /// Forced Signature = Force offline on any card if the capability is signature
        /// </summary>
        MI_FORCED_SIGNATURE      
    }
    /// <summary>
    /// Shares the 0x80 bit pattern with MI_FORCED_CVM.
    /// </summary>
    public enum FLX_KEY_ENTRY
    {
        /// <summary>
        ///  Manual key entry on the Intelligent keypad of cards which has not enabled the keypad account entry service code. 
        /// </summary>
        KEY_ENTRY = 0x80
    }
    /// <summary>
    /// Selects which amount a value refers to; AMOUNT is 0, then FEE, GRATUITY and VAT implicitly.
    /// </summary>
    public enum FLX_AMOUNT_TYPE
    {
        FLX_AMOUNT_AMOUNT = 0,
        FLX_AMOUNT_FEE,
        FLX_AMOUNT_GRATUITY,
        FLX_AMOUNT_VAT
    }
    /// <summary>
    /// ADMIN_PROPS_NONE is 0; the implicit members run from GET = 1 up to EVENTLOG_DELETE = 9.
    /// </summary>
    public enum FLX_PROPSCOMMAND
    {
        ADMIN_PROPS_NONE = 0,
        ADMIN_PROPS_GET = 1,
        ADMIN_PROPS_PREPECEIPT,
        ADMIN_PROPS_DATASTORE,
        ADMIN_PROPS_SET,
        ADMIN_PROPS_ADVICERECON,
        ADMIN_PROPS_BATCH,
        ADMIN_PROPS_GET_LABELS,
        ADMIN_PROPS_EVENTLOG_SEND,
        ADMIN_PROPS_EVENTLOG_DELETE   
    }
    /// <summary>
    /// Values of 0x80 and above are the rejection results; success values are 0 and 1.
    /// </summary>
    public enum PRERESULT_RETURN_VALUES
    {
	    SUCCESS = 0,       //do nothing
	    SUCCESS_SIGNATURE_ACCEPTED = 1,    //do nothing, signature alreaady approved
	    REJECTED_BY_NETS = 0x80,//Fallback only
	    REJECTED_SIGNATURE = 0x81,//Fallback only
	    REJECTED = 0x82 //Fallback only
    }

    /// <summary>
    /// FLX_RECEIPT_OK is 1, implicitly.
    /// </summary>
    public enum FLX_RECEIPT_CALLBACK_RETURN_VALUE
    {
	    FLX_RECEIPT_NOTOK = 0,	//Error in receipt
	    FLX_RECEIPT_OK			//Everything ok
    }
    /// <summary>
    /// Column indexes into a binary receipt record, numbered 0 to 36 with no gaps, so the list must
    /// match the receipt layout.
    /// </summary>
    public enum BINARY_RECEIPT_COLUMS
    {
	    Time=0,
	    PAN=1,
	    Total=2,
	    Extra=3,
	    Fee=4,
	    Gratuity=5,
	    Currency=6,
	    Stan=7,
	    PSAM_Creator=8,
	    PSAM_ID=9,
	    ActionCode=10,
	    Asw1Asw2=11,
	    CvmStatus=12,
	    AuthorizationCode=13,
	    Cardname=14,
	    TerminalIdent=15,
	    PBS_Number=16,
	    Name=17,
	    City=18,
	    Address=19,
	    Zip=20,
	    Phone=21,
	    CVR=22,
	    RefNr=23,
	    DccCurrrency=24,
	    DccRate=25,
	    CardCRC=26,
	    BatchNumber=27,
	    CancallationAllowed=28,
	    Vat=29,
	    EKvittering=30,
	    Balance=31,
	    Back=32,
	    DccTotal=33,
	    DccFee=34,
	    DccTips=35,
	    CardDataSource=36
    }
}
