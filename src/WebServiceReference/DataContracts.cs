namespace TalbeDor.WebServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ResPosAPI_MenuItemDefinition", Namespace="http://schemas.micros.com/RESPOS")]
    public class ResPosAPI_MenuItemDefinition : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerialized()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private int MiObjectNumField;
        
        private int MiMenuLevelField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MiOverridePriceField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MiWeightField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MiReferenceField;
        
        private ResPosAPI_Discount ItemDiscountField;
        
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
        public int MiObjectNum {
            get {
                return this.MiObjectNumField;
            }
            set {
                if ((this.MiObjectNumField.Equals(value) != true)) {
                    this.MiObjectNumField = value;
                    this.RaisePropertyChanged("MiObjectNum");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public int MiMenuLevel {
            get {
                return this.MiMenuLevelField;
            }
            set {
                if ((this.MiMenuLevelField.Equals(value) != true)) {
                    this.MiMenuLevelField = value;
                    this.RaisePropertyChanged("MiMenuLevel");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string MiOverridePrice {
            get {
                return this.MiOverridePriceField;
            }
            set {
                if ((object.ReferenceEquals(this.MiOverridePriceField, value) != true)) {
                    this.MiOverridePriceField = value;
                    this.RaisePropertyChanged("MiOverridePrice");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string MiWeight {
            get {
                return this.MiWeightField;
            }
            set {
                if ((object.ReferenceEquals(this.MiWeightField, value) != true)) {
                    this.MiWeightField = value;
                    this.RaisePropertyChanged("MiWeight");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string MiReference {
            get {
                return this.MiReferenceField;
            }
            set {
                if ((object.ReferenceEquals(this.MiReferenceField, value) != true)) {
                    this.MiReferenceField = value;
                    this.RaisePropertyChanged("MiReference");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false, Order=5)]
        public ResPosAPI_Discount ItemDiscount {
            get {
                return this.ItemDiscountField;
            }
            set {
                if ((object.ReferenceEquals(this.ItemDiscountField, value) != true)) {
                    this.ItemDiscountField = value;
                    this.RaisePropertyChanged("ItemDiscount");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ResPosAPI_Discount", Namespace="http://schemas.micros.com/RESPOS")]
    public class ResPosAPI_Discount : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerialized()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private int DiscObjectNumField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DiscAmountOrPercentField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DiscReferenceField;
        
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
        public int DiscObjectNum {
            get {
                return this.DiscObjectNumField;
            }
            set {
                if ((this.DiscObjectNumField.Equals(value) != true)) {
                    this.DiscObjectNumField = value;
                    this.RaisePropertyChanged("DiscObjectNum");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string DiscAmountOrPercent {
            get {
                return this.DiscAmountOrPercentField;
            }
            set {
                if ((object.ReferenceEquals(this.DiscAmountOrPercentField, value) != true)) {
                    this.DiscAmountOrPercentField = value;
                    this.RaisePropertyChanged("DiscAmountOrPercent");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string DiscReference {
            get {
                return this.DiscReferenceField;
            }
            set {
                if ((object.ReferenceEquals(this.DiscReferenceField, value) != true)) {
                    this.DiscReferenceField = value;
                    this.RaisePropertyChanged("DiscReference");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ResPosAPI_ComboMeal", Namespace="http://schemas.micros.com/RESPOS")]
    public class ResPosAPI_ComboMeal : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerialized()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private ResPosAPI_MenuItem ComboMealMenuItemField;
        
        private int ComboMealObjectNumField;
        
        private ResPosAPI_MenuItem ComboMealMainItemField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private ResPosAPI_MenuItem[] SideItemsField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false)]
        public ResPosAPI_MenuItem ComboMealMenuItem {
            get {
                return this.ComboMealMenuItemField;
            }
            set {
                if ((object.ReferenceEquals(this.ComboMealMenuItemField, value) != true)) {
                    this.ComboMealMenuItemField = value;
                    this.RaisePropertyChanged("ComboMealMenuItem");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int ComboMealObjectNum {
            get {
                return this.ComboMealObjectNumField;
            }
            set {
                if ((this.ComboMealObjectNumField.Equals(value) != true)) {
                    this.ComboMealObjectNumField = value;
                    this.RaisePropertyChanged("ComboMealObjectNum");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false, Order=2)]
        public ResPosAPI_MenuItem ComboMealMainItem {
            get {
                return this.ComboMealMainItemField;
            }
            set {
                if ((object.ReferenceEquals(this.ComboMealMainItemField, value) != true)) {
                    this.ComboMealMainItemField = value;
                    this.RaisePropertyChanged("ComboMealMainItem");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public ResPosAPI_MenuItem[] SideItems {
            get {
                return this.SideItemsField;
            }
            set {
                if ((object.ReferenceEquals(this.SideItemsField, value) != true)) {
                    this.SideItemsField = value;
                    this.RaisePropertyChanged("SideItems");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ResPosAPI_SvcCharge", Namespace="http://schemas.micros.com/RESPOS")]
    public class ResPosAPI_SvcCharge : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerialized()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private int SvcChgObjectNumField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SvcChgAmountOrPercentField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SvcChgReferenceField;
        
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
        public int SvcChgObjectNum {
            get {
                return this.SvcChgObjectNumField;
            }
            set {
                if ((this.SvcChgObjectNumField.Equals(value) != true)) {
                    this.SvcChgObjectNumField = value;
                    this.RaisePropertyChanged("SvcChgObjectNum");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string SvcChgAmountOrPercent {
            get {
                return this.SvcChgAmountOrPercentField;
            }
            set {
                if ((object.ReferenceEquals(this.SvcChgAmountOrPercentField, value) != true)) {
                    this.SvcChgAmountOrPercentField = value;
                    this.RaisePropertyChanged("SvcChgAmountOrPercent");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string SvcChgReference {
            get {
                return this.SvcChgReferenceField;
            }
            set {
                if ((object.ReferenceEquals(this.SvcChgReferenceField, value) != true)) {
                    this.SvcChgReferenceField = value;
                    this.RaisePropertyChanged("SvcChgReference");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ResPosAPI_TotalsResponse", Namespace="http://schemas.micros.com/RESPOS")]
    public class ResPosAPI_TotalsResponse : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerialized()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TotalsSubTotalField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TotalsTaxTotalsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TotalsOtherTotalsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TotalsAutoSvcChgTotalsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TotalsTotalDueField;
        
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
        public string TotalsSubTotal {
            get {
                return this.TotalsSubTotalField;
            }
            set {
                if ((object.ReferenceEquals(this.TotalsSubTotalField, value) != true)) {
                    this.TotalsSubTotalField = value;
                    this.RaisePropertyChanged("TotalsSubTotal");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string TotalsTaxTotals {
            get {
                return this.TotalsTaxTotalsField;
            }
            set {
                if ((object.ReferenceEquals(this.TotalsTaxTotalsField, value) != true)) {
                    this.TotalsTaxTotalsField = value;
                    this.RaisePropertyChanged("TotalsTaxTotals");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string TotalsOtherTotals {
            get {
                return this.TotalsOtherTotalsField;
            }
            set {
                if ((object.ReferenceEquals(this.TotalsOtherTotalsField, value) != true)) {
                    this.TotalsOtherTotalsField = value;
                    this.RaisePropertyChanged("TotalsOtherTotals");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string TotalsAutoSvcChgTotals {
            get {
                return this.TotalsAutoSvcChgTotalsField;
            }
            set {
                if ((object.ReferenceEquals(this.TotalsAutoSvcChgTotalsField, value) != true)) {
                    this.TotalsAutoSvcChgTotalsField = value;
                    this.RaisePropertyChanged("TotalsAutoSvcChgTotals");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string TotalsTotalDue {
            get {
                return this.TotalsTotalDueField;
            }
            set {
                if ((object.ReferenceEquals(this.TotalsTotalDueField, value) != true)) {
                    this.TotalsTotalDueField = value;
                    this.RaisePropertyChanged("TotalsTotalDue");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ResPosAPI_GuestCheck", Namespace="http://schemas.micros.com/RESPOS")]
    public class ResPosAPI_GuestCheck : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerialized()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CheckIDField;
        
        private int CheckTableObjectNumField;
        
        private int CheckRevenueCenterObjectNumField;
        
        private short CheckOrderTypeField;
        
        private int CheckEmployeeObjectNumField;
        
        private int CheckSeqField;
        
        private int CheckNumField;
        
        private System.DateTime CheckDateToFireField;
        
        private short CheckGuestCountField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private ArrayOfString pCheckInfoLinesField;

        private int CheckStatusBitsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private ArrayOfInt pPrintJobIdsField;
        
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=6)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=7)]
        public System.DateTime CheckDateToFire {
            get {
                return this.CheckDateToFireField;
            }
            set {
                if ((this.CheckDateToFireField.Equals(value) != true)) {
                    this.CheckDateToFireField = value;
                    this.RaisePropertyChanged("CheckDateToFire");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=8)]
        public short CheckGuestCount {
            get {
                return this.CheckGuestCountField;
            }
            set {
                if ((this.CheckGuestCountField.Equals(value) != true)) {
                    this.CheckGuestCountField = value;
                    this.RaisePropertyChanged("CheckGuestCount");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=9)]
        public ArrayOfString pCheckInfoLines {
            get {
                return this.pCheckInfoLinesField;
            }
            set {
                if ((object.ReferenceEquals(this.pCheckInfoLinesField, value) != true)) {
                    this.pCheckInfoLinesField = value;
                    this.RaisePropertyChanged("pCheckInfoLines");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=10)]
        public int CheckStatusBits {
            get {
                return this.CheckStatusBitsField;
            }
            set {
                if ((this.CheckStatusBitsField.Equals(value) != true)) {
                    this.CheckStatusBitsField = value;
                    this.RaisePropertyChanged("CheckStatusBits");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=11)]
        public ArrayOfInt pPrintJobIds {
            get {
                return this.pPrintJobIdsField;
            }
            set {
                if ((object.ReferenceEquals(this.pPrintJobIdsField, value) != true)) {
                    this.pPrintJobIdsField = value;
                    this.RaisePropertyChanged("pPrintJobIds");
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="ArrayOfString", Namespace="http://schemas.micros.com/RESPOS", ItemName="string")]
    public class ArrayOfString : System.Collections.Generic.List<string> {
        
        public ArrayOfString() {
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="ArrayOfInt", Namespace="http://schemas.micros.com/RESPOS", ItemName="int")]
    public class ArrayOfInt : System.Collections.Generic.List<int> {
        
        public ArrayOfInt() {
        }
    }
}
