namespace TalbeDor.WebServiceReference {
    using System.Runtime.Serialization;
    using System;
    


    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    public class CalculateTransactionTotalsRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Name="CalculateTransactionTotals", Namespace="http://schemas.micros.com/RESPOS", Order=0)]
        public TalbeDor.WebServiceReference.CalculateTransactionTotalsRequestBody Body;
        
        public CalculateTransactionTotalsRequest() {
        }
        
        public CalculateTransactionTotalsRequest(TalbeDor.WebServiceReference.CalculateTransactionTotalsRequestBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.micros.com/RESPOS")]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    public class CalculateTransactionTotalsRequestBody {

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public TalbeDor.WebServiceReference.ResPosAPI_MenuItem[] ppMenuItems;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public TalbeDor.WebServiceReference.ResPosAPI_ComboMeal[] ppComboMeals;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public TalbeDor.WebServiceReference.ResPosAPI_SvcCharge pSvcCharge;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public TalbeDor.WebServiceReference.ResPosAPI_Discount pSubtotalDiscount;

        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public int revenueCenter;

        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public short orderType;

        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public int employeeNumber;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=7)]
        public TalbeDor.WebServiceReference.ResPosAPI_TotalsResponse pTotalsResponse;
        
        public CalculateTransactionTotalsRequestBody() {
        }
        
        public CalculateTransactionTotalsRequestBody(TalbeDor.WebServiceReference.ResPosAPI_MenuItem[] ppMenuItems, TalbeDor.WebServiceReference.ResPosAPI_ComboMeal[] ppComboMeals, TalbeDor.WebServiceReference.ResPosAPI_SvcCharge pSvcCharge, TalbeDor.WebServiceReference.ResPosAPI_Discount pSubtotalDiscount, int revenueCenter, short orderType, int employeeNumber, TalbeDor.WebServiceReference.ResPosAPI_TotalsResponse pTotalsResponse) {
            this.ppMenuItems = ppMenuItems;
            this.ppComboMeals = ppComboMeals;
            this.pSvcCharge = pSvcCharge;
            this.pSubtotalDiscount = pSubtotalDiscount;
            this.revenueCenter = revenueCenter;
            this.orderType = orderType;
            this.employeeNumber = employeeNumber;
            this.pTotalsResponse = pTotalsResponse;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    public class CalculateTransactionTotalsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="CalculateTransactionTotalsResponse", Namespace="http://schemas.micros.com/RESPOS", Order=0)]
        public TalbeDor.WebServiceReference.CalculateTransactionTotalsResponseBody Body;
        
        public CalculateTransactionTotalsResponse() {
        }
        
        public CalculateTransactionTotalsResponse(TalbeDor.WebServiceReference.CalculateTransactionTotalsResponseBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.micros.com/RESPOS")]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    public class CalculateTransactionTotalsResponseBody {

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public TalbeDor.WebServiceReference.ResPosAPI_MenuItem[] ppMenuItems;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public TalbeDor.WebServiceReference.ResPosAPI_ComboMeal[] ppComboMeals;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public TalbeDor.WebServiceReference.ResPosAPI_SvcCharge pSvcCharge;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public TalbeDor.WebServiceReference.ResPosAPI_Discount pSubtotalDiscount;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public TalbeDor.WebServiceReference.ResPosAPI_TotalsResponse pTotalsResponse;
        
        public CalculateTransactionTotalsResponseBody() {
        }
        
        public CalculateTransactionTotalsResponseBody(TalbeDor.WebServiceReference.ResPosAPI_MenuItem[] ppMenuItems, TalbeDor.WebServiceReference.ResPosAPI_ComboMeal[] ppComboMeals, TalbeDor.WebServiceReference.ResPosAPI_SvcCharge pSvcCharge, TalbeDor.WebServiceReference.ResPosAPI_Discount pSubtotalDiscount, TalbeDor.WebServiceReference.ResPosAPI_TotalsResponse pTotalsResponse) {
            this.ppMenuItems = ppMenuItems;
            this.ppComboMeals = ppComboMeals;
            this.pSvcCharge = pSvcCharge;
            this.pSubtotalDiscount = pSubtotalDiscount;
            this.pTotalsResponse = pTotalsResponse;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    public class PostTransactionRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="PostTransaction", Namespace="http://schemas.micros.com/RESPOS", Order=0)]
        public TalbeDor.WebServiceReference.PostTransactionRequestBody Body;
        
        public PostTransactionRequest() {
        }
        
        public PostTransactionRequest(TalbeDor.WebServiceReference.PostTransactionRequestBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.micros.com/RESPOS")]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    public class PostTransactionRequestBody {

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
        
        public PostTransactionRequestBody() {
        }
        
        public PostTransactionRequestBody(TalbeDor.WebServiceReference.ResPosAPI_GuestCheck pGuestCheck, TalbeDor.WebServiceReference.ResPosAPI_MenuItem[] ppMenuItems, TalbeDor.WebServiceReference.ResPosAPI_ComboMeal[] ppComboMeals, TalbeDor.WebServiceReference.ResPosAPI_SvcCharge pServiceChg, TalbeDor.WebServiceReference.ResPosAPI_Discount pSubTotalDiscount, TalbeDor.WebServiceReference.ResPosAPI_TmedDetailItem pTmedDetail, TalbeDor.WebServiceReference.ResPosAPI_TotalsResponse pTotalsResponse) {
            this.pGuestCheck = pGuestCheck;
            this.ppMenuItems = ppMenuItems;
            this.ppComboMeals = ppComboMeals;
            this.pServiceChg = pServiceChg;
            this.pSubTotalDiscount = pSubTotalDiscount;
            this.pTmedDetail = pTmedDetail;
            this.pTotalsResponse = pTotalsResponse;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    public class PostTransactionResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="PostTransactionResponse", Namespace="http://schemas.micros.com/RESPOS", Order=0)]
        public TalbeDor.WebServiceReference.PostTransactionResponseBody Body;
        
        public PostTransactionResponse() {
        }
        
        public PostTransactionResponse(TalbeDor.WebServiceReference.PostTransactionResponseBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.micros.com/RESPOS")]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    public class PostTransactionResponseBody {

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
        
        public PostTransactionResponseBody() {
        }
        
        public PostTransactionResponseBody(TalbeDor.WebServiceReference.ResPosAPI_GuestCheck pGuestCheck, TalbeDor.WebServiceReference.ResPosAPI_MenuItem[] ppMenuItems, TalbeDor.WebServiceReference.ResPosAPI_ComboMeal[] ppComboMeals, TalbeDor.WebServiceReference.ResPosAPI_SvcCharge pServiceChg, TalbeDor.WebServiceReference.ResPosAPI_Discount pSubTotalDiscount, TalbeDor.WebServiceReference.ResPosAPI_TmedDetailItem pTmedDetail, TalbeDor.WebServiceReference.ResPosAPI_TotalsResponse pTotalsResponse) {
            this.pGuestCheck = pGuestCheck;
            this.ppMenuItems = ppMenuItems;
            this.ppComboMeals = ppComboMeals;
            this.pServiceChg = pServiceChg;
            this.pSubTotalDiscount = pSubTotalDiscount;
            this.pTmedDetail = pTmedDetail;
            this.pTotalsResponse = pTotalsResponse;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    public class PostTransactionExRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="PostTransactionEx", Namespace="http://schemas.micros.com/RESPOS", Order=0)]
        public TalbeDor.WebServiceReference.PostTransactionExRequestBody Body;
        
        public PostTransactionExRequest() {
        }
        
        public PostTransactionExRequest(TalbeDor.WebServiceReference.PostTransactionExRequestBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.micros.com/RESPOS")]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    public class PostTransactionExRequestBody {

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
        public TalbeDor.WebServiceReference.ResPosAPI_TmedDetailItemEx pTmedDetail;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=6)]
        public TalbeDor.WebServiceReference.ResPosAPI_TotalsResponse pTotalsResponse;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=7)]
        public TalbeDor.WebServiceReference.ArrayOfString ppCheckPrintLines;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=8)]
        public TalbeDor.WebServiceReference.ArrayOfString ppVoucherOutput;
        
        public PostTransactionExRequestBody() {
        }
        
        public PostTransactionExRequestBody(TalbeDor.WebServiceReference.ResPosAPI_GuestCheck pGuestCheck, TalbeDor.WebServiceReference.ResPosAPI_MenuItem[] ppMenuItems, TalbeDor.WebServiceReference.ResPosAPI_ComboMeal[] ppComboMeals, TalbeDor.WebServiceReference.ResPosAPI_SvcCharge pServiceChg, TalbeDor.WebServiceReference.ResPosAPI_Discount pSubTotalDiscount, TalbeDor.WebServiceReference.ResPosAPI_TmedDetailItemEx pTmedDetail, TalbeDor.WebServiceReference.ResPosAPI_TotalsResponse pTotalsResponse, TalbeDor.WebServiceReference.ArrayOfString ppCheckPrintLines, TalbeDor.WebServiceReference.ArrayOfString ppVoucherOutput) {
            this.pGuestCheck = pGuestCheck;
            this.ppMenuItems = ppMenuItems;
            this.ppComboMeals = ppComboMeals;
            this.pServiceChg = pServiceChg;
            this.pSubTotalDiscount = pSubTotalDiscount;
            this.pTmedDetail = pTmedDetail;
            this.pTotalsResponse = pTotalsResponse;
            this.ppCheckPrintLines = ppCheckPrintLines;
            this.ppVoucherOutput = ppVoucherOutput;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    public class PostTransactionExResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="PostTransactionExResponse", Namespace="http://schemas.micros.com/RESPOS", Order=0)]
        public TalbeDor.WebServiceReference.PostTransactionExResponseBody Body;
        
        public PostTransactionExResponse() {
        }
        
        public PostTransactionExResponse(TalbeDor.WebServiceReference.PostTransactionExResponseBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.micros.com/RESPOS")]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    public class PostTransactionExResponseBody {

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
        public TalbeDor.WebServiceReference.ResPosAPI_TmedDetailItemEx pTmedDetail;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=6)]
        public TalbeDor.WebServiceReference.ResPosAPI_TotalsResponse pTotalsResponse;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=7)]
        public TalbeDor.WebServiceReference.ArrayOfString ppCheckPrintLines;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=8)]
        public TalbeDor.WebServiceReference.ArrayOfString ppVoucherOutput;
        
        public PostTransactionExResponseBody() {
        }
        
        public PostTransactionExResponseBody(TalbeDor.WebServiceReference.ResPosAPI_GuestCheck pGuestCheck, TalbeDor.WebServiceReference.ResPosAPI_MenuItem[] ppMenuItems, TalbeDor.WebServiceReference.ResPosAPI_ComboMeal[] ppComboMeals, TalbeDor.WebServiceReference.ResPosAPI_SvcCharge pServiceChg, TalbeDor.WebServiceReference.ResPosAPI_Discount pSubTotalDiscount, TalbeDor.WebServiceReference.ResPosAPI_TmedDetailItemEx pTmedDetail, TalbeDor.WebServiceReference.ResPosAPI_TotalsResponse pTotalsResponse, TalbeDor.WebServiceReference.ArrayOfString ppCheckPrintLines, TalbeDor.WebServiceReference.ArrayOfString ppVoucherOutput) {
            this.pGuestCheck = pGuestCheck;
            this.ppMenuItems = ppMenuItems;
            this.ppComboMeals = ppComboMeals;
            this.pServiceChg = pServiceChg;
            this.pSubTotalDiscount = pSubTotalDiscount;
            this.pTmedDetail = pTmedDetail;
            this.pTotalsResponse = pTotalsResponse;
            this.ppCheckPrintLines = ppCheckPrintLines;
            this.ppVoucherOutput = ppVoucherOutput;
        }
    }
}
