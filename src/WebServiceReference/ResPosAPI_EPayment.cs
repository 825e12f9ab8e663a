namespace TalbeDor.WebServiceReference {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ResPosAPI_EPayment", Namespace="http://schemas.micros.com/RESPOS")]
    public class ResPosAPI_EPayment : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private TalbeDor.WebServiceReference.EPaymentDirective PaymentCommandField;
        
        private TalbeDor.WebServiceReference.EAccountDataSource AccountDataSourceField;
        
        private TalbeDor.WebServiceReference.EAccountType AccountTypeField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string AcctNumberField;
        
        private System.DateTime ExpirationDateField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string AuthorizationCodeField;
        
        private System.DateTime StartDateField;
        
        private short IssueNumberField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string Track1DataField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string Track2DataField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string Track3DataField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string BaseAmountField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string TipAmountField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string CashBackAmountField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string KeySerialNumField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string DeviceIdField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string PinBlockField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string CVVNumberField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string AddressVerificationField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string InterfaceNameField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string SvcResponseField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string SvcAccountTypeField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public TalbeDor.WebServiceReference.EPaymentDirective PaymentCommand {
            get {
                return this.PaymentCommandField;
            }
            set {
                if ((this.PaymentCommandField.Equals(value) != true)) {
                    this.PaymentCommandField = value;
                    this.RaisePropertyChanged("PaymentCommand");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public TalbeDor.WebServiceReference.EAccountDataSource AccountDataSource {
            get {
                return this.AccountDataSourceField;
            }
            set {
                if ((this.AccountDataSourceField.Equals(value) != true)) {
                    this.AccountDataSourceField = value;
                    this.RaisePropertyChanged("AccountDataSource");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public TalbeDor.WebServiceReference.EAccountType AccountType {
            get {
                return this.AccountTypeField;
            }
            set {
                if ((this.AccountTypeField.Equals(value) != true)) {
                    this.AccountTypeField = value;
                    this.RaisePropertyChanged("AccountType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string AcctNumber {
            get {
                return this.AcctNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.AcctNumberField, value) != true)) {
                    this.AcctNumberField = value;
                    this.RaisePropertyChanged("AcctNumber");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public System.DateTime ExpirationDate {
            get {
                return this.ExpirationDateField;
            }
            set {
                if ((this.ExpirationDateField.Equals(value) != true)) {
                    this.ExpirationDateField = value;
                    this.RaisePropertyChanged("ExpirationDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string AuthorizationCode {
            get {
                return this.AuthorizationCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.AuthorizationCodeField, value) != true)) {
                    this.AuthorizationCodeField = value;
                    this.RaisePropertyChanged("AuthorizationCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=6)]
        public System.DateTime StartDate {
            get {
                return this.StartDateField;
            }
            set {
                if ((this.StartDateField.Equals(value) != true)) {
                    this.StartDateField = value;
                    this.RaisePropertyChanged("StartDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=7)]
        public short IssueNumber {
            get {
                return this.IssueNumberField;
            }
            set {
                if ((this.IssueNumberField.Equals(value) != true)) {
                    this.IssueNumberField = value;
                    this.RaisePropertyChanged("IssueNumber");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=8)]
        public string Track1Data {
            get {
                return this.Track1DataField;
            }
            set {
                if ((object.ReferenceEquals(this.Track1DataField, value) != true)) {
                    this.Track1DataField = value;
                    this.RaisePropertyChanged("Track1Data");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=9)]
        public string Track2Data {
            get {
                return this.Track2DataField;
            }
            set {
                if ((object.ReferenceEquals(this.Track2DataField, value) != true)) {
                    this.Track2DataField = value;
                    this.RaisePropertyChanged("Track2Data");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=10)]
        public string Track3Data {
            get {
                return this.Track3DataField;
            }
            set {
                if ((object.ReferenceEquals(this.Track3DataField, value) != true)) {
                    this.Track3DataField = value;
                    this.RaisePropertyChanged("Track3Data");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=11)]
        public string BaseAmount {
            get {
                return this.BaseAmountField;
            }
            set {
                if ((object.ReferenceEquals(this.BaseAmountField, value) != true)) {
                    this.BaseAmountField = value;
                    this.RaisePropertyChanged("BaseAmount");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=12)]
        public string TipAmount {
            get {
                return this.TipAmountField;
            }
            set {
                if ((object.ReferenceEquals(this.TipAmountField, value) != true)) {
                    this.TipAmountField = value;
                    this.RaisePropertyChanged("TipAmount");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=13)]
        public string CashBackAmount {
            get {
                return this.CashBackAmountField;
            }
            set {
                if ((object.ReferenceEquals(this.CashBackAmountField, value) != true)) {
                    this.CashBackAmountField = value;
                    this.RaisePropertyChanged("CashBackAmount");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=14)]
        public string KeySerialNum {
            get {
                return this.KeySerialNumField;
            }
            set {
                if ((object.ReferenceEquals(this.KeySerialNumField, value) != true)) {
                    this.KeySerialNumField = value;
                    this.RaisePropertyChanged("KeySerialNum");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=15)]
        public string DeviceId {
            get {
                return this.DeviceIdField;
            }
            set {
                if ((object.ReferenceEquals(this.DeviceIdField, value) != true)) {
                    this.DeviceIdField = value;
                    this.RaisePropertyChanged("DeviceId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=16)]
        public string PinBlock {
            get {
                return this.PinBlockField;
            }
            set {
                if ((object.ReferenceEquals(this.PinBlockField, value) != true)) {
                    this.PinBlockField = value;
                    this.RaisePropertyChanged("PinBlock");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=17)]
        public string CVVNumber {
            get {
                return this.CVVNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.CVVNumberField, value) != true)) {
                    this.CVVNumberField = value;
                    this.RaisePropertyChanged("CVVNumber");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=18)]
        public string AddressVerification {
            get {
                return this.AddressVerificationField;
            }
            set {
                if ((object.ReferenceEquals(this.AddressVerificationField, value) != true)) {
                    this.AddressVerificationField = value;
                    this.RaisePropertyChanged("AddressVerification");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=19)]
        public string InterfaceName {
            get {
                return this.InterfaceNameField;
            }
            set {
                if ((object.ReferenceEquals(this.InterfaceNameField, value) != true)) {
                    this.InterfaceNameField = value;
                    this.RaisePropertyChanged("InterfaceName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=20)]
        public string SvcResponse {
            get {
                return this.SvcResponseField;
            }
            set {
                if ((object.ReferenceEquals(this.SvcResponseField, value) != true)) {
                    this.SvcResponseField = value;
                    this.RaisePropertyChanged("SvcResponse");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=21)]
        public string SvcAccountType {
            get {
                return this.SvcAccountTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.SvcAccountTypeField, value) != true)) {
                    this.SvcAccountTypeField = value;
                    this.RaisePropertyChanged("SvcAccountType");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
