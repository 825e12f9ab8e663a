// Stand-in for the MICROS ResPosApiWeb web service (ResPosApiWeb.asmx on the MICROS server): hosts the
// service contract of src/WebServiceReference on BasicHttpBinding at
// http://<address>/ResPosApiWeb/ResPosApiWeb.asmx (address: first argument, default 127.0.0.1) until
// killed, and serves the two calls MicrosRemoteApiClient makes, GetOpenChecks and AddToExistingCheckEx,
// on the checks of the MICROS database stand-in (stubs/micros-db) through the ODBC data source "micros".
// Amounts travel as strings in the current culture, as the client formats and parses them.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;
using System.Globalization;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.Threading;
using TalbeDor.WebServiceReference;

namespace ResPosApiWeb
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Single)]
    public class ResPosApiWebService : ResPosApiWebServiceSoap
    {
        static void Main(string[] args)
        {
            var address = new Uri("http://" + (args.Length > 0 ? args[0] : "127.0.0.1") + "/ResPosApiWeb/ResPosApiWeb.asmx");
            var host = new ServiceHost(new ResPosApiWebService(), address);
            host.AddServiceEndpoint(typeof(ResPosApiWebServiceSoap), new BasicHttpBinding(), "");
            // The reason of a refused call reaches the client (MicrosRemoteApiClient writes it to the console).
            host.Description.Behaviors.Find<ServiceDebugBehavior>().IncludeExceptionDetailInFaults = true;
            host.Open();
            Console.WriteLine("ResPosApiWeb stand-in listening on " + address);
            Thread.Sleep(Timeout.Infinite);
        }

        #region Served calls

        /// <summary>The open checks of one employee (object number), or of all with 0.</summary>
        public GetOpenChecksResponse GetOpenChecks(GetOpenChecksRequest request)
        {
            int employee = request.Body.employeeObjectNum;
            var checks = new List<ResPosAPI_CheckSummary>();
            using (var con = Open())
            {
                var rows = Query(con, null,
                    "select c.chk_seq, c.chk_num, c.chk_id, r.obj_num as rvc, e.obj_num as emp, c.tbl_obj_num, c.tbl_grp, " +
                    "c.order_type, coalesce(u.obj_num, 0) as uws, c.amt_due_ttl, c.chk_open_date_time " +
                    "from micros.chk_dtl c join micros.rvc_def r on r.rvc_seq = c.rvc_seq " +
                    "join micros.emp_def e on e.emp_seq = c.emp_seq left join micros.uws_def u on u.uws_seq = c.uws_seq " +
                    "where c.chk_open = 'T' and (? = 0 or e.obj_num = ?) order by c.chk_seq", employee, employee);
                foreach (DataRow r in rows.Rows)
                {
                    checks.Add(new ResPosAPI_CheckSummary
                    {
                        CheckSeq = Convert.ToInt32(r["chk_seq"]),
                        CheckNum = Convert.ToInt32(r["chk_num"]),
                        CheckID = (string)r["chk_id"],
                        CheckRevenueCenterObjectNum = Convert.ToInt32(r["rvc"]),
                        CheckEmployeeObjectNum = Convert.ToInt32(r["emp"]),
                        CheckTableObjectNum = Convert.ToInt32(r["tbl_obj_num"]),
                        CheckTableGroup = Convert.ToInt16(r["tbl_grp"]),
                        CheckOrderType = Convert.ToInt16(r["order_type"]),
                        CheckCurrentlyOpenOnWorkstation = Convert.ToInt32(r["uws"]),
                        CheckTotalDue = Format(Convert.ToDecimal(r["amt_due_ttl"])),
                        CheckOpenTime = Convert.ToDateTime(r["chk_open_date_time"])
                    });
                }
            }
            return new GetOpenChecksResponse { Body = new GetOpenChecksResponseBody { ppCheckSummaryArray = checks.ToArray() } };
        }

        /// <summary>
        /// Posts the service charge (raises the total due) and then the tender (lowers it) on the open check
        /// pGuestCheck names; a tender that brings the total due to zero or past it closes the check. Answers
        /// the new total due and the check's print lines followed by its postings.
        /// </summary>
        public AddToExistingCheckExResponse AddToExistingCheckEx(AddToExistingCheckExRequest request)
        {
            var body = request.Body;
            var check = body.pGuestCheck;
            if (check == null)
                throw new FaultException("pGuestCheck is missing");
            using (var con = Open())
            using (var tx = con.BeginTransaction())
            {
                var found = Query(con, tx, "select c.chk_seq from micros.chk_dtl c join micros.rvc_def r on r.rvc_seq = c.rvc_seq " +
                    "where c.chk_seq = ? and c.chk_num = ? and r.obj_num = ? and c.chk_open = 'T' for update of c",
                    check.CheckSeq, check.CheckNum, check.CheckRevenueCenterObjectNum);
                if (found.Rows.Count == 0)
                    throw new FaultException(string.Format("No open check {0} (seq {1}) in RVC {2}", check.CheckNum, check.CheckSeq, check.CheckRevenueCenterObjectNum));
                var employee = Query(con, tx, "select emp_seq from micros.emp_def where obj_num = ?", check.CheckEmployeeObjectNum);
                if (employee.Rows.Count == 0)
                    throw new FaultException("No employee " + check.CheckEmployeeObjectNum);
                int empSeq = Convert.ToInt32(employee.Rows[0]["emp_seq"]);

                var svc = body.pServiceChg;
                decimal svcAmount = svc == null || svc.SvcChgObjectNum == 0 ? 0 : Parse(svc.SvcChgAmountOrPercent);
                if (svcAmount != 0)
                    Post(con, tx, check.CheckSeq, empSeq, "S", svc.SvcChgObjectNum, svcAmount);
                var tmed = body.pTmedDetail;
                decimal tenderAmount = tmed == null || tmed.TmedObjectNum == 0 ? 0 : Parse(tmed.TmedPartialPayment);
                if (tenderAmount != 0)
                    Post(con, tx, check.CheckSeq, empSeq, "T", tmed.TmedObjectNum, tenderAmount);

                decimal totalDue = Convert.ToDecimal(Query(con, tx, "select amt_due_ttl from micros.chk_dtl where chk_seq = ?", check.CheckSeq).Rows[0][0]);
                if (tenderAmount != 0 && Math.Sign(totalDue) != Math.Sign(tenderAmount))
                    Execute(con, tx, "update micros.chk_dtl set chk_open = 'F', chk_clsd_date_time = localtimestamp(0), uws_seq = null where chk_seq = ?", check.CheckSeq);

                var lines = new ArrayOfString();
                foreach (DataRow r in Query(con, tx,
                    "select line_text from (select 0 as part, line_num as n, line_text from micros.chk_prt_line where chk_seq = ? " +
                    "union all select 1, t.trans_seq, rpad(coalesce(m.name, s.name, ''), 24) || lpad(to_char(t.amount, 'FM99990.00'), 8) " +
                    "from micros.trans_dtl t left join micros.tmed_def m on t.dtl_type = 'T' and m.obj_num = t.obj_num " +
                    "left join micros.dsvc_def s on t.dtl_type = 'S' and s.obj_num = t.obj_num where t.chk_seq = ?) l order by part, n",
                    check.CheckSeq, check.CheckSeq).Rows)
                    lines.Add((string)r["line_text"]);
                tx.Commit();

                return new AddToExistingCheckExResponse
                {
                    Body = new AddToExistingCheckExResponseBody
                    {
                        pGuestCheck = check,
                        pServiceChg = svc,
                        pTmedDetail = tmed,
                        pTotalsResponse = new ResPosAPI_TotalsResponse { TotalsTotalDue = Format(totalDue) },
                        ppCheckPrintLines = lines,
                        ppVoucherOutput = new ArrayOfString()
                    }
                };
            }
        }

        #endregion

        #region Database

        /// <summary>
        /// Records one posting (dtl_type 'S': a service charge of dsvc_def, raising the total due; 'T': a tender
        /// of tmed_def, lowering it) on the check.
        /// </summary>
        private static void Post(OdbcConnection con, OdbcTransaction tx, int chkSeq, int empSeq, string type, int objNum, decimal amount)
        {
            string definition = type == "S" ? "micros.dsvc_def where type = 'S'" : "micros.tmed_def where type = 'T'";
            if (Query(con, tx, "select 1 from " + definition + " and obj_num = ?", objNum).Rows.Count == 0)
                throw new FaultException((type == "S" ? "No service charge " : "No tender media ") + objNum);
            Execute(con, tx, "insert into micros.trans_dtl (chk_seq, dtl_type, obj_num, amount, emp_seq) values (?, ?, ?, ?, ?)",
                chkSeq, type, objNum, amount, empSeq);
            Execute(con, tx, "update micros.chk_dtl set amt_due_ttl = amt_due_ttl + ? where chk_seq = ?",
                type == "S" ? amount : -amount, chkSeq);
        }

        private static OdbcConnection Open()
        {
            var con = new OdbcConnection("DSN=micros");
            con.Open();
            return con;
        }

        private static OdbcCommand Command(OdbcConnection con, OdbcTransaction tx, string sql, object[] values)
        {
            var command = new OdbcCommand(sql, con, tx);
            foreach (var value in values)
                command.Parameters.AddWithValue("p" + command.Parameters.Count, value);
            return command;
        }

        private static DataTable Query(OdbcConnection con, OdbcTransaction tx, string sql, params object[] values)
        {
            var table = new DataTable();
            using (var command = Command(con, tx, sql, values))
            using (var reader = command.ExecuteReader())
                table.Load(reader);
            return table;
        }

        private static void Execute(OdbcConnection con, OdbcTransaction tx, string sql, params object[] values)
        {
            using (var command = Command(con, tx, sql, values))
                command.ExecuteNonQuery();
        }

        private static decimal Parse(string amount)
        {
            return string.IsNullOrEmpty(amount) ? 0 : Math.Round(decimal.Parse(amount, NumberStyles.Float, CultureInfo.CurrentCulture), 2);
        }

        private static string Format(decimal amount)
        {
            return amount.ToString("0.00", CultureInfo.CurrentCulture);
        }

        #endregion

        #region Not served

        /// <summary>
        /// These calls always throw NotSupportedException in this stub, unlike the MICROS service,
        /// which carries them out; only GetOpenChecks and AddToExistingCheckEx are answered here.
        /// </summary>
        public CalculateTransactionTotalsResponse CalculateTransactionTotals(CalculateTransactionTotalsRequest request) { throw new NotSupportedException(); }
        public PostTransactionResponse PostTransaction(PostTransactionRequest request) { throw new NotSupportedException(); }
        public PostTransactionExResponse PostTransactionEx(PostTransactionExRequest request) { throw new NotSupportedException(); }
        public AddToExistingCheckResponse AddToExistingCheck(AddToExistingCheckRequest request) { throw new NotSupportedException(); }
        public VoidTransactionResponse VoidTransaction(VoidTransactionRequest request) { throw new NotSupportedException(); }
        public CheckPrintJobStatusResponse CheckPrintJobStatus(CheckPrintJobStatusRequest request) { throw new NotSupportedException(); }
        public GetPrintedCheckResponse GetPrintedCheck(GetPrintedCheckRequest request) { throw new NotSupportedException(); }

        #endregion
    }
}
