namespace TalbeDor.WebServiceReference {

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    public class AddToExistingCheckRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="AddToExistingCheck", Namespace="http://schemas.micros.com/RESPOS", Order=0)]
        public TalbeDor.WebServiceReference.AddToExistingCheckRequestBody Body;
        
        public AddToExistingCheckRequest() {
        }
        
        public AddToExistingCheckRequest(TalbeDor.WebServiceReference.AddToExistingCheckRequestBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.micros.com/RESPOS")]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    public class AddToExistingCheckRequestBody {

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public TalbeDor.WebServiceReference.ResPosAPI_GuestCheck pGuestCheck;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public TalbeDor.WebServiceReference.ResPosAPI_MenuItem[] ppMenuItems;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public TalbeDor.WebServiceReference.ResPosAPI_ComboMeal[] ppComboMeals;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public TalbeDor.WebServiceReference.ResPosAPI_SvcCharge pServiceChg;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public TalbeDor.WebServiceReference.ResPosAPI_Discount pSubTotalDiscount;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public TalbeDor.WebServiceReference.ResPosAPI_TmedDetailItem pTmedDetail;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=6)]
        public TalbeDor.WebServiceReference.ResPosAPI_TotalsResponse pTotalsResponse;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    public class AddToExistingCheckResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Name="AddToExistingCheckResponse", Namespace="http://schemas.micros.com/RESPOS", Order=0)]
        public TalbeDor.WebServiceReference.AddToExistingCheckResponseBody Body;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.micros.com/RESPOS")]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    public class AddToExistingCheckResponseBody {

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public TalbeDor.WebServiceReference.ResPosAPI_GuestCheck pGuestCheck;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public TalbeDor.WebServiceReference.ResPosAPI_MenuItem[] ppMenuItems;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public TalbeDor.WebServiceReference.ResPosAPI_ComboMeal[] ppComboMeals;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public TalbeDor.WebServiceReference.ResPosAPI_SvcCharge pServiceChg;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public TalbeDor.WebServiceReference.ResPosAPI_Discount pSubTotalDiscount;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public TalbeDor.WebServiceReference.ResPosAPI_TmedDetailItem pTmedDetail;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=6)]
        public TalbeDor.WebServiceReference.ResPosAPI_TotalsResponse pTotalsResponse;
    }
}
