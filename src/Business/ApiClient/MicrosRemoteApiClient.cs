/*
 * Reads open checks from, and posts tenders to, the MICROS ResPosApiWeb SOAP service at the host
 * named in Settings.Instance.ServerAddress. Each call builds its own BasicHttpBinding with message
 * and buffer limits raised to Int32.MaxValue, opens a fresh client, makes one request and closes
 * it, so no connection state is shared between calls. Check summaries from the service are mapped
 * one by one through MakeOpenCheck into the shared Check type. The two read methods log failures
 * and return an empty array, while PostTransaction logs and rethrows.
 */
using TalbeDor.WebServiceReference;
using TalbeDor._SheardObjects.Settings;
using System;
using System.Linq;
using System.ServiceModel;

namespace TalbeDor.Business.ApiClient
{
    public class MicrosRemoteApiClient : IMicrosApiClient
    {

        /// <summary>
        /// Always throws NotSupportedException, so printing cannot be routed through this
        /// IMicrosApiClient implementation.
        /// </summary>
        public string PrintCheck(string[] print, int printer)
        {
            throw new NotSupportedException("The MICROS web service has no print call");
        }

        public _SharedObjects.Database.Check[] GetOpenChecksByEmployee(int employee)
        {
            // Starts empty so that any failure below, including one unparsable total in a single
            // summary, returns an empty array rather than null or a partial list.
            _SharedObjects.Database.Check[] checks = new _SharedObjects.Database.Check[] { };

            try
            {
                var binding = new BasicHttpBinding();
                binding.MaxReceivedMessageSize = Int32.MaxValue;
                binding.MaxBufferSize = Int32.MaxValue;

                var remoteAddress = new EndpointAddress("http://" + Settings.Instance.ServerAddress + "/ResPosApiWeb/ResPosApiWeb.asmx");

                var client =
                            new ResPosApiWebServiceSoapClient(binding, remoteAddress);


                ResPosAPI_CheckSummary[] tmpChecks = new ResPosAPI_CheckSummary[] { };
                // Results come back through the ref argument rather than a return value.
                client.GetOpenChecks(employee, ref tmpChecks);
                client.Close();

                checks = tmpChecks.Select(x => MakeOpenCheck(x)).ToArray();
            }
            catch (Exception e)
            {
                // A failed call and an employee with no open checks look the same to the caller:
                // both give an empty array.
                Console.WriteLine(e.Message);
            }

            return checks;

        }

        public _SharedObjects.Database.Check[] GetAllOpenChecks()
        {
            _SharedObjects.Database.Check[] checks = new _SharedObjects.Database.Check[] { };

            try
            {
                var binding = new BasicHttpBinding();
                binding.MaxReceivedMessageSize = Int32.MaxValue;
                binding.MaxBufferSize = Int32.MaxValue;

                var remoteAddress = new EndpointAddress("http://" + Settings.Instance.ServerAddress + "/ResPosApiWeb/ResPosApiWeb.asmx");

                var client =
                            new ResPosApiWebServiceSoapClient(binding, remoteAddress);


                ResPosAPI_CheckSummary[] tmpChecks = new ResPosAPI_CheckSummary[] { };
                // Passes 0 where GetOpenChecksByEmployee passes an employee number; the two
                // methods are otherwise identical.
                client.GetOpenChecks(0, ref tmpChecks);
                client.Close();

                checks = tmpChecks.Select(x => MakeOpenCheck(x)).ToArray();
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }

            return checks;
        }

        /// <summary>
        /// Copies summary fields one to one. CheckCurrentlyOpenOnWorkstation becomes true for any
        /// nonzero value. CheckTotalDue arrives as a string and goes through Double.Parse, which
        /// throws on text that is not a number.
        /// </summary>
        private _SharedObjects.Database.Check MakeOpenCheck(ResPosAPI_CheckSummary p)
        {
            return new _SharedObjects.Database.Check()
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
                TotalDue = Double.Parse(p.CheckTotalDue)
            };
        }

        /// <summary>
        /// The service charge is sent only when svcAmount is above zero. Otherwise an empty charge
        /// object goes along. totalDue is changed only when the call succeeds; a failure is thrown
        /// to the caller, as the COM client does.
        /// </summary>
        public string[] PostTransaction(int emp_num, int rvc, int chk_num, int chk_seq, int order_type, double tenderAmount,
                                        int tenderObjNum, int tenderAuth, double svcAmount, int svcObjNum, ref double totalDue)
        {
            string[] result = new string[] { };

            try
            {
                var binding = new BasicHttpBinding();
                binding.MaxReceivedMessageSize = Int32.MaxValue;
                binding.MaxBufferSize = Int32.MaxValue;

                var remoteAddress = new EndpointAddress("http://" + Settings.Instance.ServerAddress + "/ResPosApiWeb/ResPosApiWeb.asmx");

                var client =
                            new ResPosApiWebServiceSoapClient(binding, remoteAddress);

                // Only the identifying fields of the existing check are set, and order_type is
                // narrowed to short.
                ResPosAPI_GuestCheck chk = new ResPosAPI_GuestCheck()
                {
                    CheckSeq = chk_seq,
                    CheckOrderType = (short)order_type,
                    CheckNum = chk_num,
                    CheckEmployeeObjectNum = emp_num,
                    CheckRevenueCenterObjectNum = rvc
                };

                // Menu items and combo meals are sent as empty arrays, and the discount, voucher
                // and totals objects start blank. The call therefore adds only the tender and,
                // when present, the service charge, and the service writes back into the ref
                // objects.
                ResPosAPI_MenuItem[] menuItems = new ResPosAPI_MenuItem[] { };
                ResPosAPI_ComboMeal[] comboItems = new ResPosAPI_ComboMeal[] { };
                ResPosAPI_Discount discount = new ResPosAPI_Discount();
                ArrayOfString voucherOutput = new ArrayOfString();
                ResPosAPI_TotalsResponse totalResp = new ResPosAPI_TotalsResponse();
                ResPosAPI_SvcCharge svcCharge = new ResPosAPI_SvcCharge();

                if (svcAmount > 0)
                {
                    // Amounts travel as text with two decimals, e.g. 12.5 becomes "12.50".
                    svcCharge.SvcChgAmountOrPercent = svcAmount.ToString("0.00");
                    svcCharge.SvcChgObjectNum = svcObjNum;
                }

                // tenderAuth is embedded as text in the reference, e.g. 4711 gives "Auth: 4711".
                ResPosAPI_TmedDetailItemEx tmed = new ResPosAPI_TmedDetailItemEx()
                {
                    TmedPartialPayment = tenderAmount.ToString("0.00"),
                    TmedObjectNum = tenderObjNum,
                    TmedReference = "Auth: " + tenderAuth,
                    TmedEPayment = new ResPosAPI_EPayment()
                };
                ArrayOfString printLines = new ArrayOfString();
                client.AddToExistingCheckEx(ref chk, ref menuItems, ref comboItems, ref svcCharge, ref discount, ref tmed, ref totalResp, ref printLines, ref voucherOutput);
                client.Close();
                totalDue = Double.Parse(totalResp.TotalsTotalDue);

                result = printLines.ToArray();

                // Once nothing is left to pay, the print lines are cleaned. Characters with codes
                // 24 and 1 become spaces, and only then are lines equal to exactly four spaces
                // dropped. A line of two code-1 characters followed by two spaces is therefore
                // removed too.
                if (totalDue <= 0)
                {
                    result = result.Select(x => x.Replace((char)24, ' ')).ToArray();
                    result = result.Select(x => x.Replace((char)1, ' ')).ToArray();
                    result = result.Where(x => !x.Equals("    ")).ToArray();
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                // A bare throw keeps the original stack trace for the caller.
                throw;
            }

            return result;
        }
    }
}
