namespace TalbeDor.WebServiceReference {
    using System.Runtime.Serialization;
    
    
    [System.Runtime.Serialization.DataContractAttribute(Name="EAccountDataSource", Namespace="http://schemas.micros.com/RESPOS")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum EAccountDataSource : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SOURCE_UNDEFINED = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MAGNETIC_STRIPE = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RFID_TRACK_DATA_RULES = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RFID_M_CHIP_RULES = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MANUALLY_KEYED_TRACK_1_CAPABLE = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MANUALLY_KEYED_TRACK_2_CAPABLE = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MANUALLY_KEYED_NO_CARD_READER = 6,
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="EAccountType", Namespace="http://schemas.micros.com/RESPOS")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum EAccountType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ACCOUNT_TYPE_UNDEFINED = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CHECKING = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SAVINGS = 2,
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="EPaymentDirective", Namespace="http://schemas.micros.com/RESPOS")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum EPaymentDirective : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NO_E_PAYMENT = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CREDIT_AUTHORIZE_ONLY = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CREDIT_AUTHORIZE_AND_PAY = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DEBIT_AUTHORIZE_ONLY = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DEBIT_AUTHORIZE_AND_PAY = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        STORED_VALUE_CARD_AUTHORIZE = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        STORED_VALUE_CARD_REDEEM = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        GET_DEBIT_CANCEL_VOUCHER = 7,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ResPrintAPI_Status", Namespace="http://schemas.micros.com/RESPOS")]
    public enum ResPrintAPI_Status : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        JobPending = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        JobComplete = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        JobAborted = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        JobSentToBackup = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        JobFailed = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        JobNotFound = 5,
    }
}
