/*
 * Adapts the point-of-sale COM print and transaction services to IMicrosApiClient. The constructor
 * creates one service object of each kind, and every later call reuses them. Each object has its
 * own lock, so concurrent callers reach it one at a time. Only the open-check queries catch
 * exceptions; print and post failures reach the caller.
 */
namespace TalbeDor.Business.ApiClient
{
    using TalbeDor._SharedObjects;
    using TalbeDor._SharedObjects.Database;
    using TalbeDor.DataAccess.Api.ApiCom;
    using TalbeDor._SharedObjects.Log;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using PrintService = TalbeDor.DataAccess.Api.ApiCom.PrintServicesClass;
    using TransactionService = TalbeDor.DataAccess.Api.ApiCom.TransactionServicesClass;
    using PrintJob = TalbeDor.DataAccess.Api.ApiCom.ResPrintAPI_PrintJob;
    using PrintJobStatus = TalbeDor.DataAccess.Api.ApiCom.ResPrintAPI_PrintJobStatus;
    using PrintLine = TalbeDor.DataAccess.Api.ApiCom.ResPrintAPI_PrintLine;
    using EPayment = TalbeDor.DataAccess.Api.ApiCom.ResPosAPI_EPayment;
    using GuestCheck = TalbeDor.DataAccess.Api.ApiCom.ResPosAPI_GuestCheck;
    using MenuItem = TalbeDor.DataAccess.Api.ApiCom.ResPosAPI_MenuItem;
    using ComboMeal = TalbeDor.DataAccess.Api.ApiCom.ResPosAPI_ComboMeal;
    using Discount = TalbeDor.DataAccess.Api.ApiCom.ResPosAPI_Discount;
    using TmedDetailItemEx = TalbeDor.DataAccess.Api.ApiCom.ResPosAPI_TmedDetailItemEx;
    using TotalsResponse = TalbeDor.DataAccess.Api.ApiCom.ResPosAPI_TotalsResponse;
    using SvcCharge = TalbeDor.DataAccess.Api.ApiCom.ResPosAPI_SvcCharge;
    using CheckSummary = TalbeDor.DataAccess.Api.ApiCom.ResPosAPI_CheckSummary;

    public class MicrosComApiClient : IMicrosApiClient
    {

        private PrintService printService;
        private TransactionService transactionService;
        /// <summary>
        /// Held across submit and status query, so another print job cannot slip in between them.
        /// </summary>
        private readonly object printLock = new object();
        /// <summary>
        /// Shared by PostTransaction and the open-check queries, so the transaction service never
        /// gets two calls at once.
        /// </summary>
        private readonly object transactionLock = new object();


        public MicrosComApiClient()
        {
            LogManager.Log("Creating printService");
            printService = new PrintService();
            LogManager.Log("Creating TransactionServicesClass");
            transactionService = new TransactionService();
        }

        public string PrintCheck(string[] print, int printer)
        {
            List<PrintLine> pl = new List<PrintLine>();

            foreach (string s in print)
            {
                pl.Add(new PrintLine() { LineToPrint = s });
            }

            // Each input string becomes one print line in the same order; an empty array gives a
            // job with no lines.
            PrintJob pj = new PrintJob() { PrintLines = pl.ToArray(), PrimaryPrinterObjectNum = printer };
            PrintJobStatus pjStatus = new PrintJobStatus();
            lock (printLock)
            {
                // SubmitPrintJob fills pj.StatusID through ref, and the status query reads it, so
                // these two calls must stay in this order.
                printService.SubmitPrintJob(ref pj);
                printService.CheckPrintStatus(pj.StatusID, ref pjStatus);
            }
            return pjStatus.StatusMsg;
        }

        /// <summary>
        /// totalDue is assigned only after the post returns, so it keeps the caller's value if the
        /// call throws.
        /// </summary>
        public string[] PostTransaction(int emp_num, int rvc, int chk_num, int chk_seq, int order_type, double tenderAmount, int tenderObjNum, int tenderAuth, double svcAmount, int svcObjNum, ref double totalDue)
        {
            LogManager.Log("TenderAmount: " + tenderAmount);
            LogManager.Log("SvcAmount: " + svcAmount);
            GuestCheck check = new GuestCheck()
            {
                CheckOrderType = (short)order_type,
                CheckRevenueCenterObjectNum = rvc,
                CheckSeq = chk_seq,
                CheckNum = chk_num,
                CheckEmployeeObjectNum = emp_num
            };
            // No items, combos or discount are added: the call only applies a tender, and possibly
            // a service charge, to the existing check.
            MenuItem[] menuItems = new MenuItem[] { };
            ComboMeal[] comboMeals = new ComboMeal[] { };
            string[] printLines = new string[] { };

            Discount discount = new Discount();
            // Amounts go as current-culture text with two decimals, e.g. 12.5 becomes "12.50"; a
            // tenderAuth of 123 becomes "Auth: 123".
            TmedDetailItemEx tmedDetail = new TmedDetailItemEx()
            {
                TmedPartialPayment = tenderAmount.ToString("0.00"),
                TmedObjectNum = tenderObjNum,
                TmedReference = "Auth: " + tenderAuth,
                TmedEPayment = new EPayment(),
            };
            string[] voucherPrintLines = new string[] { };
            TotalsResponse totalsResponse = new TotalsResponse();
            SvcCharge svcCharge = new SvcCharge();
            // With zero or negative svcAmount the default SvcCharge is sent as it is, with no
            // amount or object number set.
            if (svcAmount > 0)
            {
                svcCharge.SvcChgAmountOrPercent = svcAmount.ToString("0.00");
                svcCharge.SvcChgObjectNum = svcObjNum;

            }
            LogManager.Log("TmedPartialPayment: " + tmedDetail.TmedPartialPayment);

            lock (transactionLock)
            {
                transactionService.AddToExistingCheckEx(
                    ref check,
                    ref menuItems,
                    ref comboMeals,
                    ref svcCharge,
                    ref discount,
                    ref tmedDetail,
                    ref totalsResponse,
                    ref printLines,
                    ref voucherPrintLines);
            }
            // double.Parse uses the current culture and throws if the totals text is null or not
            // numeric.
            totalDue = double.Parse(totalsResponse.TotalsTotalDue);
            
            LogManager.Log("Removing unprintable characters");
            printLines = printLines.Select(x => x.Replace('\u0018', ' ')).ToArray();
            printLines = printLines.Select(x => x.Replace('\u0001', ' ')).ToArray();
            printLines = printLines.Where(x => !x.Equals("    ")).ToArray();
          
            return printLines;
        }

        public Check[] GetOpenChecksByEmployee(int employee)
        {
            Check[] result = new Check[] { };
            try
            {
                CheckSummary[] openChecks = new CheckSummary[] { };
                lock (transactionLock)
                {
                    transactionService.GetOpenChecks(employee, ref openChecks);
                }
                           
                // ToArray runs MakeOpenCheck inside the try, so a bad total on any one summary
                // also lands in the catch and empties the whole result.
                result = openChecks
                    .Select(x => MakeOpenCheck(x))
                    .ToArray();
            }
            catch (Exception e)
            {
                // Errors are logged and not thrown, so callers get an empty array and cannot tell
                // a failure from no open checks.
                LogManager.Log(e);
            }
            return result;
        }

      
        public Check[] GetAllOpenChecks()
        {
            // Delegates with employee object number 0 and keeps the same locking and
            // empty-on-error behavior.
            return GetOpenChecksByEmployee(0);
        }

        /// <summary>
        /// OpenOnWS is true for any nonzero workstation flag. TotalDue is parsed from text with the
        /// current culture.
        /// </summary>
        private Check MakeOpenCheck(CheckSummary p)
        {
            return new Check()
            {
                CheckId = p.CheckID,
                CheckNumber = p.CheckNum,
                OrderType = p.CheckOrderType,
                RvcId = p.CheckRevenueCenterObjectNum,
                CheckSeq = p.CheckSeq,
                TableNumber = p.CheckTableObjectNum,
                TableGroup = p.CheckTableGroup,
                Employee = p.CheckEmployeeObjectNum,
                OpenOnWS = p.CheckCurrentlyOpenOnWorkstation != 0,
                TotalDue = double.Parse(p.CheckTotalDue)
            };
        }
    }
}
