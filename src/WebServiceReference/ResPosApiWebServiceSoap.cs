namespace TalbeDor.WebServiceReference {
    using System.Runtime.Serialization;
    using System;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://schemas.micros.com/RESPOS", ConfigurationName="WebServiceReference.ResPosApiWebServiceSoap")]
    public interface ResPosApiWebServiceSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.micros.com/RESPOS/CalculateTransactionTotals", ReplyAction="*")]
        TalbeDor.WebServiceReference.CalculateTransactionTotalsResponse CalculateTransactionTotals(TalbeDor.WebServiceReference.CalculateTransactionTotalsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.micros.com/RESPOS/PostTransaction", ReplyAction="*")]
        TalbeDor.WebServiceReference.PostTransactionResponse PostTransaction(TalbeDor.WebServiceReference.PostTransactionRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.micros.com/RESPOS/PostTransactionEx", ReplyAction="*")]
        TalbeDor.WebServiceReference.PostTransactionExResponse PostTransactionEx(TalbeDor.WebServiceReference.PostTransactionExRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.micros.com/RESPOS/AddToExistingCheck", ReplyAction="*")]
        TalbeDor.WebServiceReference.AddToExistingCheckResponse AddToExistingCheck(TalbeDor.WebServiceReference.AddToExistingCheckRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.micros.com/RESPOS/AddToExistingCheckEx", ReplyAction="*")]
        TalbeDor.WebServiceReference.AddToExistingCheckExResponse AddToExistingCheckEx(TalbeDor.WebServiceReference.AddToExistingCheckExRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.micros.com/RESPOS/VoidTransaction", ReplyAction="*")]
        TalbeDor.WebServiceReference.VoidTransactionResponse VoidTransaction(TalbeDor.WebServiceReference.VoidTransactionRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.micros.com/RESPOS/CheckPrintJobStatus", ReplyAction="*")]
        TalbeDor.WebServiceReference.CheckPrintJobStatusResponse CheckPrintJobStatus(TalbeDor.WebServiceReference.CheckPrintJobStatusRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.micros.com/RESPOS/GetPrintedCheck", ReplyAction="*")]
        TalbeDor.WebServiceReference.GetPrintedCheckResponse GetPrintedCheck(TalbeDor.WebServiceReference.GetPrintedCheckRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.micros.com/RESPOS/GetOpenChecks", ReplyAction="*")]
        TalbeDor.WebServiceReference.GetOpenChecksResponse GetOpenChecks(TalbeDor.WebServiceReference.GetOpenChecksRequest request);
    }
}
