namespace TalbeDor.WebServiceReference {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ResPosAPI_CreditCard", Namespace="http://schemas.micros.com/RESPOS")]
    public class ResPosAPI_CreditCard : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string CCAcctNumberField;
        
        private System.DateTime CCExpirationDateField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string CCAuthorizationCodeField;
        
        private System.DateTime CCStartDateField;
        
        private short CCIssueNumberField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string CCTrack1DataField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string CCTrack2DataField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string CCTrack3DataField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string CCBaseAmountField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string CCTipAmountField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string CCCVVNumberField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string CCAddressVerificationField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string CCAcctNumber {
            get {
                return this.CCAcctNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.CCAcctNumberField, value) != true)) {
                    this.CCAcctNumberField = value;
                    this.RaisePropertyChanged("CCAcctNumber");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.DateTime CCExpirationDate {
            get {
                return this.CCExpirationDateField;
            }
            set {
                if ((this.CCExpirationDateField.Equals(value) != true)) {
                    this.CCExpirationDateField = value;
                    this.RaisePropertyChanged("CCExpirationDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string CCAuthorizationCode {
            get {
                return this.CCAuthorizationCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.CCAuthorizationCodeField, value) != true)) {
                    this.CCAuthorizationCodeField = value;
                    this.RaisePropertyChanged("CCAuthorizationCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public System.DateTime CCStartDate {
            get {
                return this.CCStartDateField;
            }
            set {
                if ((this.CCStartDateField.Equals(value) != true)) {
                    this.CCStartDateField = value;
                    this.RaisePropertyChanged("CCStartDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public short CCIssueNumber {
            get {
                return this.CCIssueNumberField;
            }
            set {
                if ((this.CCIssueNumberField.Equals(value) != true)) {
                    this.CCIssueNumberField = value;
                    this.RaisePropertyChanged("CCIssueNumber");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string CCTrack1Data {
            get {
                return this.CCTrack1DataField;
            }
            set {
                if ((object.ReferenceEquals(this.CCTrack1DataField, value) != true)) {
                    this.CCTrack1DataField = value;
                    this.RaisePropertyChanged("CCTrack1Data");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=6)]
        public string CCTrack2Data {
            get {
                return this.CCTrack2DataField;
            }
            set {
                if ((object.ReferenceEquals(this.CCTrack2DataField, value) != true)) {
                    this.CCTrack2DataField = value;
                    this.RaisePropertyChanged("CCTrack2Data");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=7)]
        public string CCTrack3Data {
            get {
                return this.CCTrack3DataField;
            }
            set {
                if ((object.ReferenceEquals(this.CCTrack3DataField, value) != true)) {
                    this.CCTrack3DataField = value;
                    this.RaisePropertyChanged("CCTrack3Data");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=8)]
        public string CCBaseAmount {
            get {
                return this.CCBaseAmountField;
            }
            set {
                if ((object.ReferenceEquals(this.CCBaseAmountField, value) != true)) {
                    this.CCBaseAmountField = value;
                    this.RaisePropertyChanged("CCBaseAmount");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=9)]
        public string CCTipAmount {
            get {
                return this.CCTipAmountField;
            }
            set {
                if ((object.ReferenceEquals(this.CCTipAmountField, value) != true)) {
                    this.CCTipAmountField = value;
                    this.RaisePropertyChanged("CCTipAmount");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=10)]
        public string CCCVVNumber {
            get {
                return this.CCCVVNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.CCCVVNumberField, value) != true)) {
                    this.CCCVVNumberField = value;
                    this.RaisePropertyChanged("CCCVVNumber");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=11)]
        public string CCAddressVerification {
            get {
                return this.CCAddressVerificationField;
            }
            set {
                if ((object.ReferenceEquals(this.CCAddressVerificationField, value) != true)) {
                    this.CCAddressVerificationField = value;
                    this.RaisePropertyChanged("CCAddressVerification");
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
