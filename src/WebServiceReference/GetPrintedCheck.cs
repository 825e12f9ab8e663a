namespace TalbeDor.WebServiceReference {

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    public class GetPrintedCheckRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetPrintedCheck", Namespace="http://schemas.micros.com/RESPOS", Order=0)]
        public TalbeDor.WebServiceReference.GetPrintedCheckRequestBody Body;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.micros.com/RESPOS")]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    public class GetPrintedCheckRequestBody {

        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public int CheckSeq;

        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public int EmplObjectnum;

        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public int TmedObjectNum;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public TalbeDor.WebServiceReference.ArrayOfString ppCheckPrintLines;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public TalbeDor.WebServiceReference.ResPosAPI_GuestCheck pGuestCheck;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public TalbeDor.WebServiceReference.ResPosAPI_TotalsResponse pTotalsResponse;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    public class GetPrintedCheckResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetPrintedCheckResponse", Namespace="http://schemas.micros.com/RESPOS", Order=0)]
        public TalbeDor.WebServiceReference.GetPrintedCheckResponseBody Body;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.micros.com/RESPOS")]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    public class GetPrintedCheckResponseBody {

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public TalbeDor.WebServiceReference.ArrayOfString ppCheckPrintLines;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public TalbeDor.WebServiceReference.ResPosAPI_GuestCheck pGuestCheck;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public TalbeDor.WebServiceReference.ResPosAPI_TotalsResponse pTotalsResponse;
    }
}
