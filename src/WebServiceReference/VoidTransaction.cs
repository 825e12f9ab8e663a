namespace TalbeDor.WebServiceReference {

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    public class VoidTransactionRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Name="VoidTransaction", Namespace="http://schemas.micros.com/RESPOS", Order=0)]
        public TalbeDor.WebServiceReference.VoidTransactionRequestBody Body;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.micros.com/RESPOS")]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    public class VoidTransactionRequestBody {

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public TalbeDor.WebServiceReference.ResPosAPI_GuestCheck pGuestCheck;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    public class VoidTransactionResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Name="VoidTransactionResponse", Namespace="http://schemas.micros.com/RESPOS", Order=0)]
        public TalbeDor.WebServiceReference.VoidTransactionResponseBody Body;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.micros.com/RESPOS")]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    public class VoidTransactionResponseBody {

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public TalbeDor.WebServiceReference.ResPosAPI_GuestCheck pGuestCheck;
    }
}
