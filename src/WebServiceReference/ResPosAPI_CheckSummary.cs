namespace TalbeDor.WebServiceReference {

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ResPosAPI_CheckSummary", Namespace="http://schemas.micros.com/RESPOS")]
    public class ResPosAPI_CheckSummary : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private int CheckSeqField;

        private int CheckNumField;

        private int CheckEmployeeObjectNumField;

        private int CheckRevenueCenterObjectNumField;

        private int CheckLastWorkstationOwnerField;

        private int CheckCurrentlyOpenOnWorkstationField;

        private int CheckTableObjectNumField;

        private short CheckTableGroupField;

        private short CheckOrderTypeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CheckIDField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CheckTotalDueField;

        private System.DateTime CheckLastServiceTimeField;

        private System.DateTime CheckOpenTimeField;

        private System.DateTime CheckAutoFireTimeField;

        private short CheckInTrainingField;

        private short CheckInsufficientBeverageField;

        private short CheckTransferedToDriverField;

        private short CheckIsDelayedOrderField;

        private short CheckIsFutureOrderField;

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
        public int CheckSeq {
            get {
                return this.CheckSeqField;
            }
            set {
                if ((this.CheckSeqField.Equals(value) != true)) {
                    this.CheckSeqField = value;
                    this.RaisePropertyChanged("CheckSeq");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public int CheckNum {
            get {
                return this.CheckNumField;
            }
            set {
                if ((this.CheckNumField.Equals(value) != true)) {
                    this.CheckNumField = value;
                    this.RaisePropertyChanged("CheckNum");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public int CheckEmployeeObjectNum {
            get {
                return this.CheckEmployeeObjectNumField;
            }
            set {
                if ((this.CheckEmployeeObjectNumField.Equals(value) != true)) {
                    this.CheckEmployeeObjectNumField = value;
                    this.RaisePropertyChanged("CheckEmployeeObjectNum");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public int CheckRevenueCenterObjectNum {
            get {
                return this.CheckRevenueCenterObjectNumField;
            }
            set {
                if ((this.CheckRevenueCenterObjectNumField.Equals(value) != true)) {
                    this.CheckRevenueCenterObjectNumField = value;
                    this.RaisePropertyChanged("CheckRevenueCenterObjectNum");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public int CheckLastWorkstationOwner {
            get {
                return this.CheckLastWorkstationOwnerField;
            }
            set {
                if ((this.CheckLastWorkstationOwnerField.Equals(value) != true)) {
                    this.CheckLastWorkstationOwnerField = value;
                    this.RaisePropertyChanged("CheckLastWorkstationOwner");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public int CheckCurrentlyOpenOnWorkstation {
            get {
                return this.CheckCurrentlyOpenOnWorkstationField;
            }
            set {
                if ((this.CheckCurrentlyOpenOnWorkstationField.Equals(value) != true)) {
                    this.CheckCurrentlyOpenOnWorkstationField = value;
                    this.RaisePropertyChanged("CheckCurrentlyOpenOnWorkstation");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=6)]
        public int CheckTableObjectNum {
            get {
                return this.CheckTableObjectNumField;
            }
            set {
                if ((this.CheckTableObjectNumField.Equals(value) != true)) {
                    this.CheckTableObjectNumField = value;
                    this.RaisePropertyChanged("CheckTableObjectNum");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=7)]
        public short CheckTableGroup {
            get {
                return this.CheckTableGroupField;
            }
            set {
                if ((this.CheckTableGroupField.Equals(value) != true)) {
                    this.CheckTableGroupField = value;
                    this.RaisePropertyChanged("CheckTableGroup");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=8)]
        public short CheckOrderType {
            get {
                return this.CheckOrderTypeField;
            }
            set {
                if ((this.CheckOrderTypeField.Equals(value) != true)) {
                    this.CheckOrderTypeField = value;
                    this.RaisePropertyChanged("CheckOrderType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=9)]
        public string CheckID {
            get {
                return this.CheckIDField;
            }
            set {
                if ((object.ReferenceEquals(this.CheckIDField, value) != true)) {
                    this.CheckIDField = value;
                    this.RaisePropertyChanged("CheckID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=10)]
        public string CheckTotalDue {
            get {
                return this.CheckTotalDueField;
            }
            set {
                if ((object.ReferenceEquals(this.CheckTotalDueField, value) != true)) {
                    this.CheckTotalDueField = value;
                    this.RaisePropertyChanged("CheckTotalDue");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=11)]
        public System.DateTime CheckLastServiceTime {
            get {
                return this.CheckLastServiceTimeField;
            }
            set {
                if ((this.CheckLastServiceTimeField.Equals(value) != true)) {
                    this.CheckLastServiceTimeField = value;
                    this.RaisePropertyChanged("CheckLastServiceTime");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=12)]
        public System.DateTime CheckOpenTime {
            get {
                return this.CheckOpenTimeField;
            }
            set {
                if ((this.CheckOpenTimeField.Equals(value) != true)) {
                    this.CheckOpenTimeField = value;
                    this.RaisePropertyChanged("CheckOpenTime");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=13)]
        public System.DateTime CheckAutoFireTime {
            get {
                return this.CheckAutoFireTimeField;
            }
            set {
                if ((this.CheckAutoFireTimeField.Equals(value) != true)) {
                    this.CheckAutoFireTimeField = value;
                    this.RaisePropertyChanged("CheckAutoFireTime");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=14)]
        public short CheckInTraining {
            get {
                return this.CheckInTrainingField;
            }
            set {
                if ((this.CheckInTrainingField.Equals(value) != true)) {
                    this.CheckInTrainingField = value;
                    this.RaisePropertyChanged("CheckInTraining");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=15)]
        public short CheckInsufficientBeverage {
            get {
                return this.CheckInsufficientBeverageField;
            }
            set {
                if ((this.CheckInsufficientBeverageField.Equals(value) != true)) {
                    this.CheckInsufficientBeverageField = value;
                    this.RaisePropertyChanged("CheckInsufficientBeverage");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=16)]
        public short CheckTransferedToDriver {
            get {
                return this.CheckTransferedToDriverField;
            }
            set {
                if ((this.CheckTransferedToDriverField.Equals(value) != true)) {
                    this.CheckTransferedToDriverField = value;
                    this.RaisePropertyChanged("CheckTransferedToDriver");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=17)]
        public short CheckIsDelayedOrder {
            get {
                return this.CheckIsDelayedOrderField;
            }
            set {
                if ((this.CheckIsDelayedOrderField.Equals(value) != true)) {
                    this.CheckIsDelayedOrderField = value;
                    this.RaisePropertyChanged("CheckIsDelayedOrder");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=18)]
        public short CheckIsFutureOrder {
            get {
                return this.CheckIsFutureOrderField;
            }
            set {
                if ((this.CheckIsFutureOrderField.Equals(value) != true)) {
                    this.CheckIsFutureOrderField = value;
                    this.RaisePropertyChanged("CheckIsFutureOrder");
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
