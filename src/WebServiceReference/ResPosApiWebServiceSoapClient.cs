namespace TalbeDor.WebServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class ResPosApiWebServiceSoapClient : System.ServiceModel.ClientBase<TalbeDor.WebServiceReference.ResPosApiWebServiceSoap>, TalbeDor.WebServiceReference.ResPosApiWebServiceSoap {

        public ResPosApiWebServiceSoapClient() {
        }

        public ResPosApiWebServiceSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }

        public ResPosApiWebServiceSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }

        public ResPosApiWebServiceSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }

        public ResPosApiWebServiceSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TalbeDor.WebServiceReference.CalculateTransactionTotalsResponse TalbeDor.WebServiceReference.ResPosApiWebServiceSoap.CalculateTransactionTotals(TalbeDor.WebServiceReference.CalculateTransactionTotalsRequest request) {
            return base.Channel.CalculateTransactionTotals(request);
        }

        public void CalculateTransactionTotals(ref TalbeDor.WebServiceReference.ResPosAPI_MenuItem[] ppMenuItems, ref TalbeDor.WebServiceReference.ResPosAPI_ComboMeal[] ppComboMeals, ref TalbeDor.WebServiceReference.ResPosAPI_SvcCharge pSvcCharge, ref TalbeDor.WebServiceReference.ResPosAPI_Discount pSubtotalDiscount, int revenueCenter, short orderType, int employeeNumber, ref TalbeDor.WebServiceReference.ResPosAPI_TotalsResponse pTotalsResponse) {
            TalbeDor.WebServiceReference.CalculateTransactionTotalsRequest inValue = new TalbeDor.WebServiceReference.CalculateTransactionTotalsRequest();
            inValue.Body = new TalbeDor.WebServiceReference.CalculateTransactionTotalsRequestBody();
            inValue.Body.ppMenuItems = ppMenuItems;
            inValue.Body.ppComboMeals = ppComboMeals;
            inValue.Body.pSvcCharge = pSvcCharge;
            inValue.Body.pSubtotalDiscount = pSubtotalDiscount;
            inValue.Body.revenueCenter = revenueCenter;
            inValue.Body.orderType = orderType;
            inValue.Body.employeeNumber = employeeNumber;
            inValue.Body.pTotalsResponse = pTotalsResponse;
            TalbeDor.WebServiceReference.CalculateTransactionTotalsResponse retVal = ((TalbeDor.WebServiceReference.ResPosApiWebServiceSoap)(this)).CalculateTransactionTotals(inValue);
            ppMenuItems = retVal.Body.ppMenuItems;
            ppComboMeals = retVal.Body.ppComboMeals;
            pSvcCharge = retVal.Body.pSvcCharge;
            pSubtotalDiscount = retVal.Body.pSubtotalDiscount;
            pTotalsResponse = retVal.Body.pTotalsResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TalbeDor.WebServiceReference.PostTransactionResponse TalbeDor.WebServiceReference.ResPosApiWebServiceSoap.PostTransaction(TalbeDor.WebServiceReference.PostTransactionRequest request) {
            return base.Channel.PostTransaction(request);
        }

        public void PostTransaction(ref TalbeDor.WebServiceReference.ResPosAPI_GuestCheck pGuestCheck, ref TalbeDor.WebServiceReference.ResPosAPI_MenuItem[] ppMenuItems, ref TalbeDor.WebServiceReference.ResPosAPI_ComboMeal[] ppComboMeals, ref TalbeDor.WebServiceReference.ResPosAPI_SvcCharge pServiceChg, ref TalbeDor.WebServiceReference.ResPosAPI_Discount pSubTotalDiscount, ref TalbeDor.WebServiceReference.ResPosAPI_TmedDetailItem pTmedDetail, ref TalbeDor.WebServiceReference.ResPosAPI_TotalsResponse pTotalsResponse) {
            TalbeDor.WebServiceReference.PostTransactionRequest inValue = new TalbeDor.WebServiceReference.PostTransactionRequest();
            inValue.Body = new TalbeDor.WebServiceReference.PostTransactionRequestBody();
            inValue.Body.pGuestCheck = pGuestCheck;
            inValue.Body.ppMenuItems = ppMenuItems;
            inValue.Body.ppComboMeals = ppComboMeals;
            inValue.Body.pServiceChg = pServiceChg;
            inValue.Body.pSubTotalDiscount = pSubTotalDiscount;
            inValue.Body.pTmedDetail = pTmedDetail;
            inValue.Body.pTotalsResponse = pTotalsResponse;
            TalbeDor.WebServiceReference.PostTransactionResponse retVal = ((TalbeDor.WebServiceReference.ResPosApiWebServiceSoap)(this)).PostTransaction(inValue);
            pGuestCheck = retVal.Body.pGuestCheck;
            ppMenuItems = retVal.Body.ppMenuItems;
            ppComboMeals = retVal.Body.ppComboMeals;
            pServiceChg = retVal.Body.pServiceChg;
            pSubTotalDiscount = retVal.Body.pSubTotalDiscount;
            pTmedDetail = retVal.Body.pTmedDetail;
            pTotalsResponse = retVal.Body.pTotalsResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TalbeDor.WebServiceReference.PostTransactionExResponse TalbeDor.WebServiceReference.ResPosApiWebServiceSoap.PostTransactionEx(TalbeDor.WebServiceReference.PostTransactionExRequest request) {
            return base.Channel.PostTransactionEx(request);
        }

        public void PostTransactionEx(ref TalbeDor.WebServiceReference.ResPosAPI_GuestCheck pGuestCheck, ref TalbeDor.WebServiceReference.ResPosAPI_MenuItem[] ppMenuItems, ref TalbeDor.WebServiceReference.ResPosAPI_ComboMeal[] ppComboMeals, ref TalbeDor.WebServiceReference.ResPosAPI_SvcCharge pServiceChg, ref TalbeDor.WebServiceReference.ResPosAPI_Discount pSubTotalDiscount, ref TalbeDor.WebServiceReference.ResPosAPI_TmedDetailItemEx pTmedDetail, ref TalbeDor.WebServiceReference.ResPosAPI_TotalsResponse pTotalsResponse, ref TalbeDor.WebServiceReference.ArrayOfString ppCheckPrintLines, ref TalbeDor.WebServiceReference.ArrayOfString ppVoucherOutput) {
            TalbeDor.WebServiceReference.PostTransactionExRequest inValue = new TalbeDor.WebServiceReference.PostTransactionExRequest();
            inValue.Body = new TalbeDor.WebServiceReference.PostTransactionExRequestBody();
            inValue.Body.pGuestCheck = pGuestCheck;
            inValue.Body.ppMenuItems = ppMenuItems;
            inValue.Body.ppComboMeals = ppComboMeals;
            inValue.Body.pServiceChg = pServiceChg;
            inValue.Body.pSubTotalDiscount = pSubTotalDiscount;
            inValue.Body.pTmedDetail = pTmedDetail;
            inValue.Body.pTotalsResponse = pTotalsResponse;
            inValue.Body.ppCheckPrintLines = ppCheckPrintLines;
            inValue.Body.ppVoucherOutput = ppVoucherOutput;
            TalbeDor.WebServiceReference.PostTransactionExResponse retVal = ((TalbeDor.WebServiceReference.ResPosApiWebServiceSoap)(this)).PostTransactionEx(inValue);
            pGuestCheck = retVal.Body.pGuestCheck;
            ppMenuItems = retVal.Body.ppMenuItems;
            ppComboMeals = retVal.Body.ppComboMeals;
            pServiceChg = retVal.Body.pServiceChg;
            pSubTotalDiscount = retVal.Body.pSubTotalDiscount;
            pTmedDetail = retVal.Body.pTmedDetail;
            pTotalsResponse = retVal.Body.pTotalsResponse;
            ppCheckPrintLines = retVal.Body.ppCheckPrintLines;
            ppVoucherOutput = retVal.Body.ppVoucherOutput;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TalbeDor.WebServiceReference.AddToExistingCheckResponse TalbeDor.WebServiceReference.ResPosApiWebServiceSoap.AddToExistingCheck(TalbeDor.WebServiceReference.AddToExistingCheckRequest request) {
            return base.Channel.AddToExistingCheck(request);
        }

        public void AddToExistingCheck(ref TalbeDor.WebServiceReference.ResPosAPI_GuestCheck pGuestCheck, ref TalbeDor.WebServiceReference.ResPosAPI_MenuItem[] ppMenuItems, ref TalbeDor.WebServiceReference.ResPosAPI_ComboMeal[] ppComboMeals, ref TalbeDor.WebServiceReference.ResPosAPI_SvcCharge pServiceChg, ref TalbeDor.WebServiceReference.ResPosAPI_Discount pSubTotalDiscount, ref TalbeDor.WebServiceReference.ResPosAPI_TmedDetailItem pTmedDetail, ref TalbeDor.WebServiceReference.ResPosAPI_TotalsResponse pTotalsResponse) {
            TalbeDor.WebServiceReference.AddToExistingCheckRequest inValue = new TalbeDor.WebServiceReference.AddToExistingCheckRequest();
            inValue.Body = new TalbeDor.WebServiceReference.AddToExistingCheckRequestBody();
            inValue.Body.pGuestCheck = pGuestCheck;
            inValue.Body.ppMenuItems = ppMenuItems;
            inValue.Body.ppComboMeals = ppComboMeals;
            inValue.Body.pServiceChg = pServiceChg;
            inValue.Body.pSubTotalDiscount = pSubTotalDiscount;
            inValue.Body.pTmedDetail = pTmedDetail;
            inValue.Body.pTotalsResponse = pTotalsResponse;
            TalbeDor.WebServiceReference.AddToExistingCheckResponse retVal = ((TalbeDor.WebServiceReference.ResPosApiWebServiceSoap)(this)).AddToExistingCheck(inValue);
            pGuestCheck = retVal.Body.pGuestCheck;
            ppMenuItems = retVal.Body.ppMenuItems;
            ppComboMeals = retVal.Body.ppComboMeals;
            pServiceChg = retVal.Body.pServiceChg;
            pSubTotalDiscount = retVal.Body.pSubTotalDiscount;
            pTmedDetail = retVal.Body.pTmedDetail;
            pTotalsResponse = retVal.Body.pTotalsResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TalbeDor.WebServiceReference.AddToExistingCheckExResponse TalbeDor.WebServiceReference.ResPosApiWebServiceSoap.AddToExistingCheckEx(TalbeDor.WebServiceReference.AddToExistingCheckExRequest request) {
            return base.Channel.AddToExistingCheckEx(request);
        }

        public void AddToExistingCheckEx(ref TalbeDor.WebServiceReference.ResPosAPI_GuestCheck pGuestCheck, ref TalbeDor.WebServiceReference.ResPosAPI_MenuItem[] ppMenuItems, ref TalbeDor.WebServiceReference.ResPosAPI_ComboMeal[] ppComboMeals, ref TalbeDor.WebServiceReference.ResPosAPI_SvcCharge pServiceChg, ref TalbeDor.WebServiceReference.ResPosAPI_Discount pSubTotalDiscount, ref TalbeDor.WebServiceReference.ResPosAPI_TmedDetailItemEx pTmedDetail, ref TalbeDor.WebServiceReference.ResPosAPI_TotalsResponse pTotalsResponse, ref TalbeDor.WebServiceReference.ArrayOfString ppCheckPrintLines, ref TalbeDor.WebServiceReference.ArrayOfString ppVoucherOutput) {
            TalbeDor.WebServiceReference.AddToExistingCheckExRequest inValue = new TalbeDor.WebServiceReference.AddToExistingCheckExRequest();
            inValue.Body = new TalbeDor.WebServiceReference.AddToExistingCheckExRequestBody();
            inValue.Body.pGuestCheck = pGuestCheck;
            inValue.Body.ppMenuItems = ppMenuItems;
            inValue.Body.ppComboMeals = ppComboMeals;
            inValue.Body.pServiceChg = pServiceChg;
            inValue.Body.pSubTotalDiscount = pSubTotalDiscount;
            inValue.Body.pTmedDetail = pTmedDetail;
            inValue.Body.pTotalsResponse = pTotalsResponse;
            inValue.Body.ppCheckPrintLines = ppCheckPrintLines;
            inValue.Body.ppVoucherOutput = ppVoucherOutput;
            TalbeDor.WebServiceReference.AddToExistingCheckExResponse retVal = ((TalbeDor.WebServiceReference.ResPosApiWebServiceSoap)(this)).AddToExistingCheckEx(inValue);
            pGuestCheck = retVal.Body.pGuestCheck;
            ppMenuItems = retVal.Body.ppMenuItems;
            ppComboMeals = retVal.Body.ppComboMeals;
            pServiceChg = retVal.Body.pServiceChg;
            pSubTotalDiscount = retVal.Body.pSubTotalDiscount;
            pTmedDetail = retVal.Body.pTmedDetail;
            pTotalsResponse = retVal.Body.pTotalsResponse;
            ppCheckPrintLines = retVal.Body.ppCheckPrintLines;
            ppVoucherOutput = retVal.Body.ppVoucherOutput;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TalbeDor.WebServiceReference.VoidTransactionResponse TalbeDor.WebServiceReference.ResPosApiWebServiceSoap.VoidTransaction(TalbeDor.WebServiceReference.VoidTransactionRequest request) {
            return base.Channel.VoidTransaction(request);
        }

        public void VoidTransaction(ref TalbeDor.WebServiceReference.ResPosAPI_GuestCheck pGuestCheck) {
            TalbeDor.WebServiceReference.VoidTransactionRequest inValue = new TalbeDor.WebServiceReference.VoidTransactionRequest();
            inValue.Body = new TalbeDor.WebServiceReference.VoidTransactionRequestBody();
            inValue.Body.pGuestCheck = pGuestCheck;
            TalbeDor.WebServiceReference.VoidTransactionResponse retVal = ((TalbeDor.WebServiceReference.ResPosApiWebServiceSoap)(this)).VoidTransaction(inValue);
            pGuestCheck = retVal.Body.pGuestCheck;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TalbeDor.WebServiceReference.CheckPrintJobStatusResponse TalbeDor.WebServiceReference.ResPosApiWebServiceSoap.CheckPrintJobStatus(TalbeDor.WebServiceReference.CheckPrintJobStatusRequest request) {
            return base.Channel.CheckPrintJobStatus(request);
        }

        public void CheckPrintJobStatus(ref TalbeDor.WebServiceReference.ArrayOfInt ppJobIdList, ref TalbeDor.WebServiceReference.ResPrintAPI_PrintJobStatus[] ppJobStatusList) {
            TalbeDor.WebServiceReference.CheckPrintJobStatusRequest inValue = new TalbeDor.WebServiceReference.CheckPrintJobStatusRequest();
            inValue.Body = new TalbeDor.WebServiceReference.CheckPrintJobStatusRequestBody();
            inValue.Body.ppJobIdList = ppJobIdList;
            inValue.Body.ppJobStatusList = ppJobStatusList;
            TalbeDor.WebServiceReference.CheckPrintJobStatusResponse retVal = ((TalbeDor.WebServiceReference.ResPosApiWebServiceSoap)(this)).CheckPrintJobStatus(inValue);
            ppJobIdList = retVal.Body.ppJobIdList;
            ppJobStatusList = retVal.Body.ppJobStatusList;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TalbeDor.WebServiceReference.GetPrintedCheckResponse TalbeDor.WebServiceReference.ResPosApiWebServiceSoap.GetPrintedCheck(TalbeDor.WebServiceReference.GetPrintedCheckRequest request) {
            return base.Channel.GetPrintedCheck(request);
        }
        
        public void GetPrintedCheck(int CheckSeq, int EmplObjectnum, int TmedObjectNum, ref TalbeDor.WebServiceReference.ArrayOfString ppCheckPrintLines, ref TalbeDor.WebServiceReference.ResPosAPI_GuestCheck pGuestCheck, ref TalbeDor.WebServiceReference.ResPosAPI_TotalsResponse pTotalsResponse) {
            TalbeDor.WebServiceReference.GetPrintedCheckRequest inValue = new TalbeDor.WebServiceReference.GetPrintedCheckRequest();
            inValue.Body = new TalbeDor.WebServiceReference.GetPrintedCheckRequestBody();
            inValue.Body.CheckSeq = CheckSeq;
            inValue.Body.EmplObjectnum = EmplObjectnum;
            inValue.Body.TmedObjectNum = TmedObjectNum;
            inValue.Body.ppCheckPrintLines = ppCheckPrintLines;
            inValue.Body.pGuestCheck = pGuestCheck;
            inValue.Body.pTotalsResponse = pTotalsResponse;
            TalbeDor.WebServiceReference.GetPrintedCheckResponse retVal = ((TalbeDor.WebServiceReference.ResPosApiWebServiceSoap)(this)).GetPrintedCheck(inValue);
            ppCheckPrintLines = retVal.Body.ppCheckPrintLines;
            pGuestCheck = retVal.Body.pGuestCheck;
            pTotalsResponse = retVal.Body.pTotalsResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TalbeDor.WebServiceReference.GetOpenChecksResponse TalbeDor.WebServiceReference.ResPosApiWebServiceSoap.GetOpenChecks(TalbeDor.WebServiceReference.GetOpenChecksRequest request) {
            return base.Channel.GetOpenChecks(request);
        }

        public void GetOpenChecks(int employeeObjectNum, ref TalbeDor.WebServiceReference.ResPosAPI_CheckSummary[] ppCheckSummaryArray) {
            TalbeDor.WebServiceReference.GetOpenChecksRequest inValue = new TalbeDor.WebServiceReference.GetOpenChecksRequest();
            inValue.Body = new TalbeDor.WebServiceReference.GetOpenChecksRequestBody();
            inValue.Body.employeeObjectNum = employeeObjectNum;
            inValue.Body.ppCheckSummaryArray = ppCheckSummaryArray;
            TalbeDor.WebServiceReference.GetOpenChecksResponse retVal = ((TalbeDor.WebServiceReference.ResPosApiWebServiceSoap)(this)).GetOpenChecks(inValue);
            ppCheckSummaryArray = retVal.Body.ppCheckSummaryArray;
        }
    }
}
