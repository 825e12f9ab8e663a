namespace TalbeDor.WebServiceReference {

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    public class CheckPrintJobStatusRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Name="CheckPrintJobStatus", Namespace="http://schemas.micros.com/RESPOS", Order=0)]
        public TalbeDor.WebServiceReference.CheckPrintJobStatusRequestBody Body;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.micros.com/RESPOS")]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    public class CheckPrintJobStatusRequestBody {

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public TalbeDor.WebServiceReference.ArrayOfInt ppJobIdList;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public TalbeDor.WebServiceReference.ResPrintAPI_PrintJobStatus[] ppJobStatusList;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    public class CheckPrintJobStatusResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Name="CheckPrintJobStatusResponse", Namespace="http://schemas.micros.com/RESPOS", Order=0)]
        public TalbeDor.WebServiceReference.CheckPrintJobStatusResponseBody Body;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.micros.com/RESPOS")]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    public class CheckPrintJobStatusResponseBody {

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public TalbeDor.WebServiceReference.ArrayOfInt ppJobIdList;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public TalbeDor.WebServiceReference.ResPrintAPI_PrintJobStatus[] ppJobStatusList;
    }
}
