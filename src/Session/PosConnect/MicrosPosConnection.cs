/*
 * Connects the session layer to a point-of-sale system. Open checks are fetched through the API
 * client and filtered in memory by table, check number or revenue center. Payments are posted as
 * tender transactions against a matching open check, and employees are read through the database
 * client. Tender media and object numbers are copied from Settings once in the constructor.
 * OpenOnWs is state shared between the methods: SetCheckOpenOnWS fills it with the terminal that
 * marked a check open, and GetOpenCheckByCheckNumberAndRvc reads it. PostTransaction looks the
 * check up again first, so each post works from a freshly fetched open-check list.
 */
using System.Collections.Generic;
using System.Linq;
using TalbeDor._SharedObjects.Database;
using TalbeDor._SharedObjects.Payment;
using TalbeDor.Business.ApiClient;
using TalbeDor.Business.Database;
using TalbeDor._SheardObjects.Settings;
using TalbeDor._SharedObjects.Log;

namespace TalbeDor.Session.PosConnect
{
    public class MicrosPosConnection : PosConnection
    {
        private MicrosDatabaseClient databaseClient;
        private IMicrosApiClient apiClient;
        /// <summary>
        /// Maps a card issuer id to a tender media number; an issuer missing here falls back to
        /// DefaultCardTender in PostTransaction.
        /// </summary>
        private Dictionary<int, int> CardIssuerId;
        private int DefaultCardTender;
        private int CashTender;
        private int TipsObjectNum;
        private int FeeObjectNum;
        private int ServiceTotal;
        /// <summary>
        /// Maps a check sequence to the terminal id that marked it open. Only the first terminal is
        /// kept, because SetCheckOpenOnWS never overwrites an existing key.
        /// </summary>
        IDictionary<int,int> OpenOnWs;

        public MicrosPosConnection(MicrosDatabaseClient databaseClient, IMicrosApiClient apiClient)
        {
            this.apiClient = apiClient;
            this.databaseClient = databaseClient;
            CashTender = Settings.Instance.CashTenderMedia;
            TipsObjectNum = Settings.Instance.Gratuity;
            FeeObjectNum = Settings.Instance.Fee;
            DefaultCardTender = Settings.Instance.DefaultTenderMedia;
            // store card issuer settings in local variables for speed
            this.CardIssuerId = new Dictionary<int, int>();
            foreach (var value in Settings.Instance.IssuerId)
            {
                int issuerId = value.Key;
                int tenderMedia = value.Value;
                // When an issuer id appears more than once, the first tender media seen is kept,
                // so Add cannot throw on a repeated key.
                if (!this.CardIssuerId.ContainsKey(issuerId))
                    this.CardIssuerId.Add(issuerId, tenderMedia);
            }
            ServiceTotal = Settings.Instance.ServiceTotal;
            OpenOnWs = new Dictionary<int, int>(); 
        }

        #region Table functions

        /// <summary>
        /// Returns an array of open Check objects for the specified table number
        /// </summary>
        /// <param name="tableNumber"></param>
        /// <returns></returns>
        public Check[] GetOpenChecksByTable(int tableNumber)
        {
            // Every open check is fetched from the API on each call and filtered locally; a table
            // with no match gives an empty array, not null.
            return apiClient.GetAllOpenChecks().Where(x => x.TableNumber == tableNumber).ToArray();
        }

        public Check[] GetOpenChecksByCheckNumber(int checkNumber)
        {
            return apiClient.GetAllOpenChecks().Where(x => x.CheckNumber == checkNumber).ToArray();
        }

        public Check[] GetOpenChecksByEmployee(int employee)
        {
            return apiClient.GetOpenChecksByEmployee(employee);
        }
        public Check GetOpenCheckByCheckNumberAndRvc(int checkNumber, int rvcId,bool checkForAutoDiscount,int terminalId)
        {
            Check check;
            // Takes the first check matching both number and revenue center, or null when none is
            // open, in which case null is returned as is.
            check = apiClient.GetAllOpenChecks().FirstOrDefault(x => x.CheckNumber == checkNumber && x.RvcId == rvcId);
            if (check != null)
            {
                //manage automatic discount
                if (check.TotalDue > 0)
                {
                    // Posts a zero-amount Other transaction using the service-total object, and
                    // the total due it returns replaces the check's stored value; a post that
                    // finds no open check leaves the stored value, and one the POS refuses throws.
                    // Because the nested lookup passes false, this cannot recurse.
                    if (checkForAutoDiscount)
                    {
                        double totalDue = check.TotalDue;
                        PostTransaction(ref totalDue, check.CheckNumber, 0
                       , string.Empty, check.RvcId, check.Employee, ServiceTotal, PaymentType.Other, 0, 0, terminalId);
                        check.TotalDue = totalDue;
                    }
                   
                }

                #region check if check has been open
                // OpenOnWS is forced to false only when this terminal is the one recorded for the
                // check sequence; for any other terminal the value from the API stays.
                if (OpenOnWs.ContainsKey(check.CheckSeq) && OpenOnWs[check.CheckSeq] == terminalId)
                {
                    check.OpenOnWS = false;
                }
                #endregion
            }
            return check;
        }

        public void SetCheckOpenOnWS(int checkNumber, int rvcId,bool open,int terminalId)
        {
            // Passing false skips the automatic-discount post, so marking a check open or closed
            // never posts a transaction.
            Check check = GetOpenCheckByCheckNumberAndRvc(checkNumber, rvcId,false,terminalId);
            if (check != null)
            {
                if (open)
                {
                    // The database flag is set on every open call, even when OpenOnWs already
                    // holds the check sequence under another terminal.
                    databaseClient.SetOpenOnWs(check.CheckSeq);
                    if (!OpenOnWs.ContainsKey(check.CheckSeq))
                    {
                        OpenOnWs.Add(check.CheckSeq, terminalId);
                    }
                }
                else
                {
                    // Closing removes the entry whichever terminal recorded it.
                    databaseClient.SetCloseOnWs(check.CheckSeq);
                    if (OpenOnWs.ContainsKey(check.CheckSeq))
                    {
                        OpenOnWs.Remove(check.CheckSeq);
                    }
                }
            }
        }

        public string[] PostTransaction(ref double totalDue, int checkNumber,double tenderAmount, string cardNumber, int rvcId, int employeeNumber, int crcId, PaymentType type, double fee, double extra,int terminalId)
        {
            // Returns no print lines when no matching open check exists, so no transaction
            // is posted in that case.
            string[] printLines = new string[0];
            Check check = GetOpenCheckByCheckNumberAndRvc(checkNumber, rvcId,false, terminalId);
            if (check != null)
            {
                if (type == PaymentType.Card)
                {
                    // The tip is posted as its own transaction before the card tender, and it
                    // updates totalDue first. A tip post that fails throws, so the card tender
                    // (which holds the tip) is not posted either.
                    if (extra > 0)
                    {
                        // post gratuity
                        apiClient.PostTransaction(employeeNumber, rvcId, checkNumber
                            , check.CheckSeq, check.OrderType, 0 , ServiceTotal, 0, extra
                            , TipsObjectNum, ref totalDue);
                    }
                    // Unknown issuer ids use the default card tender; for example, with issuer 3
                    // mapped to 12, crcId 3 posts on tender 12 and crcId 9 on DefaultCardTender.
                    // The card amount includes fee and tip: tender 50, fee 1.5 and extra 5 post
                    // 56.5, with the fee also passed against FeeObjectNum.
                    int tenderMediaToUse = CardIssuerId.ContainsKey(crcId) ? CardIssuerId[crcId] : DefaultCardTender;

                    // post the card tender
                    printLines = apiClient.PostTransaction(employeeNumber, rvcId, checkNumber
                        , check.CheckSeq, check.OrderType, tenderAmount + fee + extra, tenderMediaToUse, 0, fee, FeeObjectNum, ref totalDue);
                }
                else if (type == PaymentType.Cash)
                {
                    // Cash uses the single configured cash tender media and adds only nothing to
                    // tenderAmount; the extra argument plays no part here.
                    printLines = apiClient.PostTransaction(employeeNumber, rvcId, checkNumber
                        , check.CheckSeq, check.OrderType, tenderAmount, CashTender, 0, fee, FeeObjectNum, ref totalDue);
                }
                else
                {
                    // Any other payment type uses crcId directly as the tender media number.
                    printLines = apiClient.PostTransaction(employeeNumber, rvcId, checkNumber
                        , check.CheckSeq, check.OrderType, tenderAmount, crcId, 0, fee, FeeObjectNum, ref totalDue);
                }
            }
            return printLines;
        }
        public Employee GetEmployee(EmployeeIdentifier identifier, int value)
        {
            Employee result = null;
            // An identifier other than the two handled cases leaves result null.
            switch (identifier)
            {
                case EmployeeIdentifier.ByEmployeeId:
                    result = databaseClient.GetEmployeeById(value);
                    break;
                case EmployeeIdentifier.ByEmployeeObjNum:
                    result = databaseClient.GetEmployeeByObjNum(value);
                    break;
            }
            return result;
        }
        #endregion
    }
}
