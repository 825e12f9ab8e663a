namespace TalbeDor.WebServiceReference {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ResPosAPI_TmedDetailItemEx", Namespace="http://schemas.micros.com/RESPOS")]
    public class ResPosAPI_TmedDetailItemEx : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private int TmedObjectNumField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string TmedPartialPaymentField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string TmedReferenceField;
        
        private TalbeDor.WebServiceReference.ResPosAPI_EPayment TmedEPaymentField;
        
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
        public int TmedObjectNum {
            get {
                return this.TmedObjectNumField;
            }
            set {
                if ((this.TmedObjectNumField.Equals(value) != true)) {
                    this.TmedObjectNumField = value;
                    this.RaisePropertyChanged("TmedObjectNum");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string TmedPartialPayment {
            get {
                return this.TmedPartialPaymentField;
            }
            set {
                if ((object.ReferenceEquals(this.TmedPartialPaymentField, value) != true)) {
                    this.TmedPartialPaymentField = value;
                    this.RaisePropertyChanged("TmedPartialPayment");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string TmedReference {
            get {
                return this.TmedReferenceField;
            }
            set {
                if ((object.ReferenceEquals(this.TmedReferenceField, value) != true)) {
                    this.TmedReferenceField = value;
                    this.RaisePropertyChanged("TmedReference");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, IsRequired=true, Order=3)]
        public TalbeDor.WebServiceReference.ResPosAPI_EPayment TmedEPayment {
            get {
                return this.TmedEPaymentField;
            }
            set {
                if ((object.ReferenceEquals(this.TmedEPaymentField, value) != true)) {
                    this.TmedEPaymentField = value;
                    this.RaisePropertyChanged("TmedEPayment");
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
