/*
 * Turns each Pay@Table message string from a terminal into an answer string. ProcessMessage reads
 * the code in the first ';'-separated field and hands the whole message to one handler. That
 * handler parses it into a request object, checks the terminal and revenue centre against the
 * configured terminals, and queries or posts to the POS connection. A check found by GetCheck is
 * flagged open on that terminal until CheckResult releases it, so the two calls are expected in
 * that order. Parse failures become SyntaxError answers rather than exceptions.
 */
using System;
using System.Linq;
using TalbeDor._SharedObjects.Database;
using TalbeDor._SharedObjects.Log;
using TalbeDor._SharedObjects.Payment;
using TalbeDor._SheardObjects.Settings;
using TalbeDor.Business.Loyality;
using TalbeDor.Business.SpinConnect;
using TalbeDor.Session.PosConnect;

namespace TalbeDor.Session.SpinConnect
{
    /// <summary>
    /// Answers the Pay@Table requests of the terminals: 001 get check, 002 check result, 003
    /// loyalty card and 004 version check.
    /// </summary>
    public class SpinConnect_MessageProcessor
    {
        #region Fields
        /// <summary>
        /// These are the configured terminals with their RVCs; every request is checked against
        /// them before the POS is touched.
        /// </summary>
        private Terminal[] terminals;
        private PosConnection posConnection;
        private ILoyalityConnection loyalityConnection;
        /// <summary>
        /// Passed with the clerk id to GetEmployee whenever a clerk is looked up.
        /// </summary>
        private EmployeeIdentifier loginIdentifier;
        #endregion

        public SpinConnect_MessageProcessor(Terminal[] terminals, PosConnection posConnection, ILoyalityConnection loyalityConnection, EmployeeIdentifier loginIdentifier)
        {
            this.terminals = terminals;
            this.posConnection = posConnection;
            this.loyalityConnection = loyalityConnection;
            this.loginIdentifier = loginIdentifier;
        }

        /// <summary>
        /// data is the host's whole read buffer, so it is cut at the first '\0'. An unknown code,
        /// or a request that fails while it is processed, gets an empty answer.
        /// </summary>
        public string ProcessMessage(string data)
        {
            var end = data.IndexOf('\0');
            if (end >= 0)
                data = data.Substring(0, end);
            LogManager.Log("Received SpinConnect message: {0}", data);

            var answer = string.Empty;
            // The code is the text before the first ';', so "002;..." goes to CheckResult; a
            // message with no ';' is used whole as the code.
            var code = data.Split(';')[0];
            try
            {
                switch (code)
                {
                    case "001":
                        answer = GetCheck(data);
                        break;
                    case "002":
                        answer = CheckResult(data);
                        break;
                    case "003":
                        answer = LoyaltyCard(data);
                        break;
                    case "004":
                        answer = ValidateVersion(data);
                        break;
                    default:
                        LogManager.Log("Unknown SpinConnect message code: {0}", code);
                        break;
                }
            }
            catch (Exception e)
            {
                // CheckResult rethrows a failed posting after releasing its check, so it ends
                // here.
                LogManager.Log("Could not process SpinConnect message " + code, e);
            }

            LogManager.Log("Sending SpinConnect message: {0}", answer);
            return answer;
        }

        #region Messages
        private string GetCheck(string data)
        {
            // A null request, from a message that does not parse, is answered with SyntaxError and
            // no terminal or check fields.
            var request = Parse(() => new SpinConnect_GetCheckRequest(data));
            // Type is always set, since its letter is written even in an answer without a check.
            var response = new SpinConnect_GetCheckResponse { Type = SpinConnect_TransactionType.CardPurchase };
            if (request == null)
            {
                response.Result = SpinConnect_Result.SyntaxError;
                return response.ToString();
            }
            response.TerminalId = request.TerminalId;
            response.ClerkId = request.ClerkId;
            response.CheckId = request.CheckId;

            int number = request.CheckId.CheckNumber, rvc = request.CheckId.RvcNumber;
            // The terminal must be configured, and a non-zero RVC must be one of its RVCs; RVC 0
            // passes this test.
            if (!terminals.Any(x => x.TerminalId == request.TerminalId) || (rvc != 0 && !Terminal.CheckTerminal(terminals, request.TerminalId, rvc)))
            {
                response.Result = SpinConnect_Result.UnknownTerminalId;
                return response.ToString();
            }

            Check[] checks;
            // Checks are looked up by the first criterion given: check number, then table, then
            // the clerk's open checks.
            if (number != 0)
            {
                // RVC 0 means any of the terminal's revenue centres.
                checks = posConnection.GetOpenChecksByCheckNumber(number).Where(x => rvc == 0 || x.RvcId == rvc).ToArray();
            }
            else if (request.TableId != 0)
            {
                checks = posConnection.GetOpenChecksByTable(request.TableId);
            }
            else
            {
                var clerk = posConnection.GetEmployee(loginIdentifier, request.ClerkId);
                if (clerk == null)
                {
                    LogManager.Log("Unknown clerk: {0}", request.ClerkId);
                    response.Result = SpinConnect_Result.Declined;
                    return response.ToString();
                }
                checks = posConnection.GetOpenChecksByEmployee(clerk.obj_num);
            }
            // Whatever the lookup, only checks in an RVC of this terminal remain.
            checks = checks.Where(x => Terminal.CheckTerminal(terminals, request.TerminalId, x.RvcId)).ToArray();

            // Several matches are answered with a list instead of a bill, each item described by
            // its table and total due in the current culture's number format, so table 12 owing
            // 45.5 gives "Bord 12 45.50".
            if (checks.Length > 1)
            {
                var list = new SpinConnect_GetCheckListResponse { TerminalId = request.TerminalId, Result = SpinConnect_Result.BillFound };
                list.Checks = checks.Select(x => new SpinConnect_CheckListItem
                {
                    CheckId = new SpinConnect_CheckId { CheckNumber = x.CheckNumber, RvcNumber = x.RvcId },
                    Description = string.Format("Bord {0} {1:0.00}", x.TableNumber, x.TotalDue)
                }).ToList();
                return list.ToString();
            }

            // The single remaining check is read again through GetOpenCheckByCheckNumberAndRvc
            // with true and the terminal id. The result is then tested in order: not found,
            // already open on a workstation, then nothing due.
            var check = checks.Length == 0 ? null : posConnection.GetOpenCheckByCheckNumberAndRvc(checks[0].CheckNumber, checks[0].RvcId, true, request.TerminalId);
            if (check == null)
                response.Result = SpinConnect_Result.UnknownBill;
            else if (check.OpenOnWS)
                response.Result = SpinConnect_Result.BillLockedByAnotherTerminal;
            else if (check.TotalDue == 0)
                response.Result = SpinConnect_Result.BillIsntReady;
            else
            {
                // The check is flagged open for this terminal; a later GetCheck that sees OpenOnWS
                // answers BillLockedByAnotherTerminal, and CheckResult clears the flag.
                posConnection.SetCheckOpenOnWS(check.CheckNumber, check.RvcId, true, request.TerminalId);
                response.CheckId = new SpinConnect_CheckId { CheckNumber = check.CheckNumber, RvcNumber = check.RvcId };
                response.Result = SpinConnect_Result.BillFound;
                // A negative total makes the answer a card refund, so a check owing -20 is sent
                // with Type CardRefund and Amount -20.
                response.Type = check.TotalDue < 0 ? SpinConnect_TransactionType.CardRefund : SpinConnect_TransactionType.CardPurchase;
                response.Amount = check.TotalDue;
                response.VAT = check.Vat;
                response.Currency = check.Currency;
            }
            return response.ToString();
        }

        private string CheckResult(string data)
        {
            var request = Parse(() => new SpinConnect_CheckResultRequest(data));
            var response = new SpinConnect_CheckResultResponse { Result = SpinConnect_Result.SyntaxError };
            if (request == null)
                return response.ToString();
            response.TerminalId = request.TerminalId;
            response.CheckId = request.CheckId;

            int number = request.CheckId.CheckNumber, rvc = request.CheckId.RvcNumber;
            // Here the RVC is always tested, so RVC 0 passes only if Terminal.CheckTerminal
            // accepts it.
            if (!Terminal.CheckTerminal(terminals, request.TerminalId, rvc))
            {
                response.Result = SpinConnect_Result.UnknownTerminalId;
                return response.ToString();
            }

            // Any terminal result other than Approved is answered Declined, but the check is still
            // released at the end.
            response.Result = SpinConnect_Result.Declined;
            if (request.Result == SpinConnect_Result.Approved)
            {
                // The terminal has taken the money already, so an unknown clerk posts on the
                // check's own employee.
                var clerk = posConnection.GetEmployee(loginIdentifier, request.ClerkId);
                var employee = clerk != null ? clerk.obj_num : CheckEmployee(number, rvc, request.TerminalId);

                // Cash purchases and cash refunds post as Cash, and every other type posts as
                // Card.
                var type = request.Type == SpinConnect_TransactionType.CashPurchase || request.Type == SpinConnect_TransactionType.CashRefund ? PaymentType.Cash : PaymentType.Card;
                // Refunds and card cancellations are posted with the amount negated, so a
                // CardRefund of 25 posts -25.
                var negative = request.Type == SpinConnect_TransactionType.CardRefund || request.Type == SpinConnect_TransactionType.CashRefund || request.Type == SpinConnect_TransactionType.CardCancellation;
                double totalDue = 0;
                string[] lines;
                try
                {
                    // PostTransaction sets totalDue through ref, which is used only in the log,
                    // and returns the receipt lines.
                    lines = posConnection.PostTransaction(ref totalDue, number, negative ? -request.Amount : request.Amount, request.MaskedPan, rvc, employee, request.CRCId, type, request.Fee, request.Extra, request.TerminalId);
                }
                catch
                {
                    // A posting that fails still releases the check, so it can be paid again.
                    posConnection.SetCheckOpenOnWS(number, rvc, false, request.TerminalId);
                    throw;
                }
                LogManager.Log("Posted {0} {1} on check {2}, total due {3}", type, request.Amount, request.CheckId, totalDue);
                response.CheckReceipt = string.Join("\n", lines);
                response.Result = SpinConnect_Result.Approved;
            }
            // Reached after both approved and declined results, releasing the check flagged by
            // GetCheck.
            posConnection.SetCheckOpenOnWS(number, rvc, false, request.TerminalId);
            return response.ToString();
        }

        private string LoyaltyCard(string data)
        {
            var request = Parse(() => new SpinConnect_MSCLoyaltyCardRequest(data));
            var response = new SpinConnect_MSCLoyaltyCardResponse { Result = SpinConnect_Result.SyntaxError };
            if (request == null)
                return response.ToString();
            response.TerminalId = request.TerminalId;
            response.CheckId = request.CheckId;

            int number = request.CheckId.CheckNumber, rvc = request.CheckId.RvcNumber;
            if (!Terminal.CheckTerminal(terminals, request.TerminalId, rvc))
            {
                response.Result = SpinConnect_Result.UnknownTerminalId;
                return response.ToString();
            }

            // The card number is the Track 2 text before '=', with leading ';' removed, so
            // ";1234=5678" gives "1234".
            var card = request.MSCTrack2.Split('=')[0].TrimStart(';');
            // The redeem result decides the answer; when it succeeds, redeemed.Amount, not the
            // requested amount, is posted.
            var redeemed = loyalityConnection.Redeem(card, request.Amount, request.Currency, number);
            LogManager.Log("Loyalty card redeem: {0}", redeemed.StatusMessage);
            if (redeemed.Status)
            {
                double totalDue = 0;
                // Posted as PaymentType.Other on the check's own employee, with zero fee and
                // extra; unlike CheckResult, the open-on-workstation flag is left as it is.
                posConnection.PostTransaction(ref totalDue, number, redeemed.Amount, card, rvc, CheckEmployee(number, rvc, request.TerminalId), request.CRCId, PaymentType.Other, 0, 0, request.TerminalId);
                response.Result = SpinConnect_Result.ApprovedLoyalityCard;
            }
            else
            {
                response.Result = SpinConnect_Result.DeclinedLoyalityCard;
            }
            return response.ToString();
        }

        private string ValidateVersion(string data)
        {
            var request = Parse(() => new SpinConnect_ValidateVersionRequest(data));
            // The answer defaults to not compatible and becomes compatible only when the message
            // parses and its terminal id is configured; no version field is compared here.
            var response = new SpinConnect_ValidateVersionResponse { CompatibleState = SpinConnect_CompatibleState.ServerIsNotCompatible };
            if (request != null)
            {
                response.TerminalId = request.TerminalId;
                if (terminals.Any(x => x.TerminalId == request.TerminalId))
                    response.CompatibleState = SpinConnect_CompatibleState.ServerIsCompatible;
            }
            return response.ToString();
        }
        #endregion

        #region Helpers
        /// <summary>
        /// Returns null when the message does not parse.
        /// </summary>
        private static T Parse<T>(Func<T> parse) where T : class
        {
            try
            {
                // Any exception from the request constructor is logged and turned into null, which
                // each handler answers without touching the POS.
                return parse();
            }
            catch (Exception e)
            {
                LogManager.Log("Could not parse SpinConnect message", e);
                return null;
            }
        }

        /// <summary>
        /// The employee of the open check, 0 when it is not found.
        /// </summary>
        private int CheckEmployee(int number, int rvc, int terminalId)
        {
            // Reads the check with false where GetCheck passes true. The employee found here is
            // used when CheckResult has no known clerk, and always in LoyaltyCard.
            var check = posConnection.GetOpenCheckByCheckNumberAndRvc(number, rvc, false, terminalId);
            return check != null ? check.Employee : 0;
        }
        #endregion
    }
}
