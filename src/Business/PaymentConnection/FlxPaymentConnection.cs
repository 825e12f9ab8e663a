/*
 * Wraps a native card-terminal driver so callers can run card transactions and terminal
 * administration functions in the background and get results through subscribed observers. The
 * constructor copies the driver file into a per-port working directory, loads it, registers the
 * private callback methods and sets the log directory, port and trace level. Transaction and
 * Administration each start a worker thread that opens the link through CheckConnection, calls the
 * driver and ends by sending OnCompleted. While the driver runs it calls back into the callbacks,
 * which fill the shared response field and forward status, menu and receipt text to the current
 * client. The operationInProgress flag lets only one operation run at a time, and AbortOperation
 * and SetMenuResult set the cancel and menuResult fields that the Abort, VerSigConfirmation and
 * MenuResult callbacks poll.
 */
using System;
using System.Collections.Generic;
using TalbeDor._SharedObjects.Log;
using TalbeDor._SheardObjects.Observer;
using TalbeDor._SharedObjects.Payment;
using TalbeDor.DataAccess.PointFlx;
using System.IO;
using System.Threading;
using System.Diagnostics;
using System.Reflection;
using System.Linq;
using TalbeDor._SheardObjects.Settings;

namespace TalbeDor.Business.PaymentConnection
{
    /// <summary>
    /// Payment connection and observable in one class; each instance owns one copy of the driver
    /// library bound to one port, and all operations and callbacks share its private fields.
    /// </summary>
    public class FlxPaymentConnection : IPaymentConnection, IObservableGuid
    {
        /// <summary>
        /// Turns the caller's administration types into driver admin functions; filled in the
        /// constructor and read by Administration. Entries mapped to ADMIN_NOTSET are still passed
        /// to the driver as they are.
        /// </summary>
        private Dictionary<AdministrationType, FLX_ADMIN_FUNCTION> adminMapping;
        /// <summary>
        /// The loaded driver copy; its callback delegates point at this class's private methods, so
        /// driver events end up changing the fields below.
        /// </summary>
        private FlxDriverInstance flxDriverInstance;
        /// <summary>
        /// Collects receipt chunks across PrintReceipt calls until a start or end status flushes
        /// them to observers and empties the buffer.
        /// </summary>
        private string receiptBuffer = string.Empty;
        /// <summary>
        /// Result of the running operation; each operation replaces it with a new object before
        /// talking to the terminal, the callbacks fill it, and it is handed to OnCompleted.
        /// </summary>
        private PaymentResponse response = new PaymentResponse();
        /// <summary>
        /// Created in the constructor; every notification helper walks this list, so observers must
        /// subscribe before an operation to see its events.
        /// </summary>
        private List<IObserverGuid> observers;
        /// <summary>
        /// Offline authorisation number from the latest Transaction call; StopList hands it to the
        /// driver and copies it into the response only when it is greater than zero.
        /// </summary>
        private int offlineAuth;
        /// <summary>
        /// Menu answer from SetMenuResult; -1 means no answer yet. VerSigConfirmation and
        /// MenuResult consume an answer and put it back to -1.
        /// </summary>
        private int menuResult = -1;
        private Guid id = Guid.Empty;
        private Dictionary<string, FLX_CURR_CODES> currencyMapping;
        /// <summary>
        /// Set once the signature menu has been sent, so repeated VerSigConfirmation polls do not
        /// send it again; cleared when an answer is consumed.
        /// </summary>
        private bool verSigMenuSent = false;

        /// <summary>
        /// Set by SetCardData for OTHER_CARD; after a successful card transaction Transaction then
        /// also calls CompleteExtCardTransaction and uses that result.
        /// </summary>
        private bool localCard = false;

        /// <summary>
        /// Set by AbortOperation; Abort reports it to the driver once and clears it, and
        /// VerSigConfirmation counts it as a rejecting answer.
        /// </summary>
        private bool cancel = false;

        /// <summary>
        /// Tracked link state: Connect sets CONNECTED, Open sets OPEN, Close goes back to
        /// CONNECTED, Disconnect or an "INGEN FORBINDELSE" status sets DISCONNECTED.
        /// CheckConnection works until it reaches OPEN.
        /// </summary>
        private CONNECTION_STATE connectionState = CONNECTION_STATE.DISCONNECTED;

        /// <summary>
        /// Set before the worker thread starts and cleared at every exit of that thread; while set,
        /// new Transaction or Administration calls are answered at once with a busy error.
        /// </summary>
        private bool operationInProgress = false;
        
        /// <summary>
        /// Client whose operation is running; callbacks address their notifications to it, and it
        /// is reset to Guid.Empty after completion.
        /// </summary>
        private Guid currentClient = Guid.Empty;

    #region Observers

        /// <summary>
        /// An observer already in the list is not added again, so it never gets the same event
        /// twice.
        /// </summary>
        public void Subscribe(IObserverGuid observer)
        {
            if (!observers.Contains(observer))
            {
                observers.Add(observer);
            }
        }

        /// <summary>
        /// An observer that is not subscribed is ignored.
        /// </summary>
        public void Unsubscribe(IObserverGuid observer)
        {
            if (observers.Contains(observer))
            {
                observers.Remove(observer);
            }
        }

        /// <summary>
        /// Each helper sends one kind of event to every subscribed observer, tagged with the client
        /// id so observers can tell whose operation it belongs to.
        /// </summary>
        private void CallOnNext(Guid id, string value)
        {
            foreach (IObserverGuid observer in observers)
            {
                observer.OnNext(id, value);
            }
        }

        /// <summary>
        /// Sends a question with its content lines and answer options; the answer comes back
        /// through SetMenuResult, and VerSigConfirmation takes 0 as the first option.
        /// </summary>
        private void CallOnMenu(Guid id, string[] content, string[] options)
        {
            foreach (IObserverGuid observer in observers) 
            {
                observer.OnMenu(id, content, options);
            }
        }

        /// <summary>
        /// Sends finished receipt or report lines, built by PrintReceipt or by the DriverVersion
        /// branch of Administration.
        /// </summary>
        private void CallOnPrint(Guid id, string[] lines)
        {
            foreach (IObserverGuid observer in observers)
            {
                observer.OnPrint(id, lines);
            }
        }

        /// <summary>
        /// Sends the final response of an operation, or a busy response when another operation is
        /// already running.
        /// </summary>
        private void CallOnCompleted(Guid id, PaymentResponse response)
        {
            foreach (IObserverGuid observer in observers)
            {
                observer.OnCompleted(id, response);
            }
        }
        #endregion


    #region Callbacks

        /// <summary>
        /// Driver callback asking whether the signature is accepted. It answers
        /// SIGNATURE_NOTKNOWNYET until an answer exists. Trace: the first call sends the menu and
        /// answers NOTKNOWNYET; after SetMenuResult(id, 0) the next call answers SIGNATURE_OK and
        /// resets the menu state.
        /// </summary>
        private void VerSigConfirmation(ref FLX_SIGNATURE rc)
        {
            LogManager.Log("VerSigConfirmation");
            try
            {
                // Default answer while the operator has not replied yet.
                rc = FLX_SIGNATURE.SIGNATURE_NOTKNOWNYET;
                if (!verSigMenuSent)
                {
                    LogManager.Log("Sending OnMenu request to caller");
                    CallOnMenu(currentClient, new string[] {"VENLIGST KONTROLLER SIGNATUR"}, new string[] {"OK", "ANNULLER"});
                    verSigMenuSent = true;
                }

                // A pending cancel counts as answer 1 (reject); cancel stays set so the Abort
                // callback can still report it.
                if (cancel)
                {
                    menuResult = 1;
                }

                if (menuResult != -1)
                {
                    LogManager.Log("Menu result exists: " + menuResult);
                    // Only 0 accepts the signature; any other value, including the 1 from a
                    // cancel, rejects it.
                    rc = menuResult == 0 ? FLX_SIGNATURE.SIGNATURE_OK : FLX_SIGNATURE.SIGNATURE_NOTOK;
                    // Resetting both fields lets a later signature check send a fresh menu and
                    // wait for a new answer.
                    menuResult = -1;
                    verSigMenuSent = false;
                }
            }
            catch (Exception e)
            {
                LogManager.Log(e);
                // Any exception rejects the signature rather than leaving it undecided.
                rc = FLX_SIGNATURE.SIGNATURE_NOTOK;
            }
        }

        /// <summary>
        /// Expects cardnumber as "number,issuer", e.g. "1234,5" gives CardNumber "1234" and
        /// IssuerId 5. Without a comma or with a non-numeric issuer the exception is logged and rc
        /// is left as the driver passed it; card types other than the two handled also leave rc
        /// unchanged.
        /// </summary>
        private void SetCardData(string cardnumber, FLX_CARDTYPE cardtype, ref FLX_CARDNUMBER_CMD rc)
        {
            LogManager.Log("SetCardData: {0}, {1}", cardtype, cardnumber);
            try
            {
                response.CardNumber = cardnumber.Split(',')[0];
                response.IssuerId = int.Parse(cardnumber.Split(',')[1]);
                switch (cardtype)
                {
                    case FLX_CARDTYPE.PBS_CARD:
                        rc = FLX_CARDNUMBER_CMD.FLX_CARDNUMBER_OK;
                        break;
                    case FLX_CARDTYPE.OTHER_CARD:
                        // OTHER_CARD marks the transaction for the extra completion step in
                        // Transaction and asks the driver to confirm the card.
                        localCard = true;
                        rc = FLX_CARDNUMBER_CMD.FLX_CARDNUMBER_OK_CONFIRM;
                        break;
                }
            }
            catch (Exception e)
            {
                LogManager.Log(e);
            }
        }

        /// <summary>
        /// Receipt text can arrive in several chunks. It is collected in receiptBuffer and only sent
        /// out once the status is RECEIPT_LINES_START or RECEIPT_LINES_END.
        /// </summary>
        private void PrintReceipt(int status, string receipt, ref FLX_RECEIPT_CALLBACK_RETURN_VALUE rc)
        {
            LogManager.Log("PrintReceipt: STATUS {0}", status);
            try
            {
                receiptBuffer += receipt;
                if (status == (int)FLX_RECEIPT_STATUS.RECEIPT_LINES_START || status == (int)FLX_RECEIPT_STATUS.RECEIPT_LINES_END)
                {
                    // Lines are split on "\n" only, so empty lines are kept at this point.
                    string[] lines = receiptBuffer.Split(new string[] {"\n"}, StringSplitOptions.None);

                    // Leading and trailing empty lines are trimmed: ["", "A", "", "B", ""] gives
                    // start 1 and end 3, keeping ["A", "", "B"]. If every line is empty both
                    // indexes are -1, Skip(-1) skips nothing and Take(1) keeps the first line.
                    int start = lines.ToList().FindIndex(x => x.Length > 0);
                    int end = lines.ToList().FindLastIndex(x => x.Length > 0);

                    lines = lines.Skip(start).Take(end - start + 1).ToArray();

                    // Each line gets four spaces on both sides before it reaches observers.
                    lines = lines.Select(x => string.Format("    {0}    ", x)).ToArray();
                    
                    CallOnPrint(currentClient, lines);
                    receiptBuffer = string.Empty;
                    // rc is set only when the buffer is flushed; intermediate chunks leave it as
                    // the driver passed it.
                    rc = FLX_RECEIPT_CALLBACK_RETURN_VALUE.FLX_RECEIPT_OK;
                }
            }
            catch (Exception e)
            {
                LogManager.Log(e);
            }
        }

        /// <summary>
        /// Driver callback for display text. A status equal to the stored one is dropped, so
        /// repeats reach observers only once.
        /// </summary>
        private void DisplayStatus(string status, int line)
        {
            LogManager.Log("DisplayStatus ({0})", status);
            try
            {
                if (response.StatusMessage.Equals(status))
                {
                    return;
                }

                // Marks the link DISCONNECTED, so the next operation reconnects in CheckConnection
                // and the single retry in Transaction and Administration, which needs CONNECTED,
                // does not fire.
                if (status.Contains("INGEN FORBINDELSE"))
                {
                    connectionState = CONNECTION_STATE.DISCONNECTED;
                }

                // Receipt-printing text is not stored, so the last meaningful status stays in the
                // response; it is still forwarded to observers below.
                if (!status.Contains("KVITTERING UDSKRIVES"))
                {
                    response.StatusMessage = status;
                }

                // The shortening affects only what observers see; the stored StatusMessage keeps
                // the full text.
                status = status.Replace("SPÆRRET -- INDDRAG", "SPÆRRET");

                // Progress texts and any status containing "/" are stored but not forwarded to
                // observers.
                if (!status.Equals("VENT")
                    && !status.Contains("OPKALD...")
                    && !status.Contains("SEND LOG")
                    && !status.Contains("INDLÆS KORT")
                    && !status.Contains("SENDER...")
                    && !status.Contains("MODTAGER...")
                    && !status.Contains("/"))
                {
                    CallOnNext(currentClient, status);
                }
            }
            catch (Exception e)
            {
                LogManager.Log(e);
            }
        }

        /// <summary>
        /// Polled by the driver; answers "abort" once for each AbortOperation call and clears
        /// cancel, so the next poll answers "do not abort".
        /// </summary>
        private void Abort(ref FLX_ABORT_CMD abort)
        {
            if (this.cancel)
            {
                abort = FLX_ABORT_CMD.FLX_OPERATORWISHTOABORT;
                cancel = false;
                return;
            }
            abort = FLX_ABORT_CMD.FLX_OPERATORDONOTWISHTOABORT;
        }

        /// <summary>
        /// Only logs the event; nothing else happens on an advice flag.
        /// </summary>
        private void AdviceFlag()
        {
            LogManager.Log("AdviceFlag");
        }

        /// <summary>
        /// Hands the driver the offline authorisation as exactly nine characters ending in ",00".
        /// For 1234, "      1234,00" keeps its last nine chars "  1234,00"; for zero or less the
        /// text "      ,00" is already nine chars. A seven-digit number such as 1234567 loses its
        /// leading digit ("234567,00"). rc stays unchanged if an exception occurs.
        /// </summary>
        private void StopList(ref string code, ref int rc)
        {
            LogManager.Log("StopList");
            try
            {
                code = offlineAuth > 0 ? string.Format("      {0},00", offlineAuth)  : "      ,00";
                code = code.Substring(code.Length - 9, 9);
                if (offlineAuth > 0)
                {
                    response.TenderAuth = offlineAuth;
                }
                rc = 1;
            }
            catch (Exception e)
            {
                LogManager.Log(e);
            }
        }

        /// <summary>
        /// Parses a semicolon-separated receipt whose columns are indexed by BINARY_RECEIPT_COLUMS.
        /// Amounts are in hundredths, e.g. "12550" becomes 125.5. Each field sits in its own try,
        /// so a missing or bad column only skips that field and leaves the older value in the
        /// response.
        /// </summary>
        private void GetBinaryReceipt(string receipt)
        {
            LogManager.Log("GetBinaryReceipt", receipt);

            string[] receiptLines = receipt.Split(new char[] { ';' });

            try
            {
                // A non-empty, non-zero DCC total selects the DCC total, tips and fee columns;
                // otherwise the plain transaction columns are used. If this test throws
                // (non-numeric text or too few columns), the outer catch skips all three amounts.
                if (receiptLines[(int)BINARY_RECEIPT_COLUMS.DccTotal].Length > 0 && int.Parse(receiptLines[(int)BINARY_RECEIPT_COLUMS.DccTotal]) != 0)
                {
                    LogManager.Log("Using dcc totals");
                    try
                    {
                        string tenderAmount = receiptLines[(int)BINARY_RECEIPT_COLUMS.DccTotal].Trim();
                        if (tenderAmount.Length > 0)
                        {
                            response.TenderAmount = int.Parse(tenderAmount) / 100.00;
                        }
                    }
                    catch (Exception e)
                    { 
                        LogManager.Log("dccTotal", e); 
                    }

                    try
                    {
                        string gratuityAmount = receiptLines[(int)BINARY_RECEIPT_COLUMS.DccTips].Trim();

                        if (gratuityAmount.Length > 0)
                        {
                            response.GratuityAmount = int.Parse(gratuityAmount) / 100.00;
                        }
                    }
                    catch (Exception e)
                    {
                        LogManager.Log("dccTips", e);
                    }

                    try
                    {
                        string feeAmount = receiptLines[(int)BINARY_RECEIPT_COLUMS.DccFee].Trim();
                        if (feeAmount.Length > 0)
                        {
                            response.FeeAmount = int.Parse(feeAmount) / 100.00;
                        }
                    }
                    catch (Exception e)
                    {
                        LogManager.Log("dccFee", e);
                    }
                }
                else
                {
                    LogManager.Log("Using transaction totals");

                    try
                    {
                        string tenderAmount = receiptLines[(int)BINARY_RECEIPT_COLUMS.Total].Trim();
                        if (tenderAmount.Length > 0)
                        {
                            response.TenderAmount = int.Parse(tenderAmount) / 100.00;
                        }
                    }
                    catch (Exception e)
                    {
                        LogManager.Log("Total", e);
                    }

                    try
                    {
                        string gratuityAmount = receiptLines[(int)BINARY_RECEIPT_COLUMS.Gratuity].Trim();
                        if (gratuityAmount.Length > 0)
                        {
                            response.GratuityAmount = int.Parse(gratuityAmount) / 100.00;
                        }
                    }
                    catch (Exception e)
                    {
                        LogManager.Log("Gratuity", e);
                    }

                    try
                    {
                        string feeAmount = receiptLines[(int)BINARY_RECEIPT_COLUMS.Fee].Trim();
                        if (feeAmount.Length > 0)
                        {
                            response.FeeAmount = int.Parse(feeAmount) / 100.00;
                        }
                    }
                    catch (Exception e)
                    {
                        LogManager.Log("Fee", e);
                    }
                }
            }
            catch (Exception e)
            {
                LogManager.Log(e);
            }

            try
            {
                // The Stan column overwrites any TenderAuth already in the response, including one
                // set by StopList.
                string tenderAuth = receiptLines[(int)BINARY_RECEIPT_COLUMS.Stan].Trim();
                if (tenderAuth.Length > 0)
                {
                    response.TenderAuth = int.Parse(tenderAuth);
                }
            }
            catch (Exception e)
            {
                LogManager.Log("Auth", e);
            }

            try
            {
                string cardNumber = receiptLines[(int)BINARY_RECEIPT_COLUMS.PAN].Trim();
                if (cardNumber.Length > 0)
                {
                    // Only the last four digits of the card number are kept, as an int: "...0042"
                    // becomes 42. A value shorter than four characters makes Substring throw, and
                    // Pan stays unchanged.
                    response.Pan = int.Parse(cardNumber.Substring(cardNumber.Length - 4));
                }
            }
            catch (Exception e)
            {
                LogManager.Log("Pan", e);
            }

            try
            {
                // This value overwrites the IssuerId taken from SetCardData; Transaction later
                // uses it to pick the tender object.
                string issuerId = receiptLines[(int)BINARY_RECEIPT_COLUMS.CardCRC];
                if (issuerId.Length > 0)
                {
                    response.IssuerId = int.Parse(issuerId);
                }
            }
            catch (Exception e)
            {
                LogManager.Log("Card crc", e);
            }
        }

        /// <summary>
        /// Driver menu callback. cLines holds semicolon-separated content lines; only command value
        /// 2 (the character with code 2, not '2') is shown to observers, with the fixed options
        /// "NEJ" and "JA". Other commands are only logged.
        /// </summary>
        private void Menu(char command, int timeout, char lines, string cLines)
        {
            LogManager.Log("Menu", cLines);
            try
            {
                string[] option = cLines.Split(new char[] { ';' });
                if (command == 2) // only handle question type menu
                {
                    CallOnMenu(currentClient, option, new string[] {"NEJ", "JA"});
                }
            }
            catch (Exception e)
            {
                LogManager.Log(e);
            }
        }

        /// <summary>
        /// Polled by the driver for a menu answer: when one exists it returns it in rc with res = 1
        /// and consumes it; otherwise res = 0 and rc is left as it was. Unlike VerSigConfirmation,
        /// a pending cancel is not turned into an answer here.
        /// </summary>
        private void MenuResult(ref int rc, ref int res)
        {
            LogManager.Log("MenuResult");
            if (menuResult != -1)
            {
                LogManager.Log("Menu result exists: " + menuResult);
                rc = menuResult;
                res = 1;
                menuResult = -1;
            }
            else
            {
                res = 0;
            }
        }

        private void GetToken(int TokenLength, ref byte[] TokenData, string TokenID, ref FLX_RECEIPT_CALLBACK_RETURN_VALUE rc)
        {
            LogManager.Log("GetToken: " + TokenID);
            try
            {
                // The token is kept in the response and also written to "Token.tok", a relative
                // path resolved against the process's current directory, replacing any earlier
                // token file.
                response.TokenData = TokenData;
                response.TokenId = TokenID;
                File.WriteAllBytes("Token.tok", TokenData);
                rc = FLX_RECEIPT_CALLBACK_RETURN_VALUE.FLX_RECEIPT_OK;
            }
            catch (Exception e)
            {
                LogManager.Log(e);
            }
        }

        /// <summary>
        /// Loads the token saved by GetToken into the buffer the driver supplies, with TokenLength
        /// set to the file length. If the file is missing, or the buffer is smaller than the file
        /// so Read throws, the driver gets an empty token and observers see "TOKEN IKKE FUNDET".
        /// </summary>
        private void PutToken(ref int TokenLength, ref byte[] TokenData)
        {
            LogManager.Log("PutToken");
            try
            {
                using (FileStream stream = new FileStream("Token.tok", FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    BinaryReader reader = new BinaryReader(stream);
                    TokenLength = (int)stream.Length;
                    reader.Read(TokenData, 0, TokenLength);
                }
            }
            catch (Exception e)
            {
                LogManager.Log(e);
                TokenData = new byte[0];
                TokenLength = 0;
                response.StatusMessage = "TOKEN IKKE FUNDET";
                CallOnNext(currentClient, response.StatusMessage);
            }
        }
    #endregion

        /// <summary>
        /// ipComPort is either a serial port name or a network address, and portBaud the matching
        /// baud rate or port number. All state is set up here, so Subscribe and the operations can
        /// be used as soon as the constructor returns.
        /// </summary>
        public FlxPaymentConnection(string ipComPort, int portBaud, string pathToDriver)
        {
            operationInProgress = false;
            connectionState = CONNECTION_STATE.DISCONNECTED;

            // DriverVersion is not listed because Administration handles it without the terminal;
            // SendLogMicros and RotateLog map to ADMIN_NOTSET.
            adminMapping = new Dictionary<AdministrationType, FLX_ADMIN_FUNCTION>();
            adminMapping.Add(AdministrationType.LastReceipt, FLX_ADMIN_FUNCTION.ADMIN_LASTRECEIPT);
            adminMapping.Add(AdministrationType.EndOfDay, FLX_ADMIN_FUNCTION.ADMIN_ENDOFDAY);
            adminMapping.Add(AdministrationType.TerminalReport, FLX_ADMIN_FUNCTION.ADMIN_REPORT_TERMINALREPORT);
            adminMapping.Add(AdministrationType.SyncronizeClock, FLX_ADMIN_FUNCTION.ADMIN_CLOCKSYNCPBS);
            adminMapping.Add(AdministrationType.SendLogPoint, FLX_ADMIN_FUNCTION.ADMIN_SENDLOG);
            adminMapping.Add(AdministrationType.DownloadParam, FLX_ADMIN_FUNCTION.ADMIN_DOWNLOADPARAM);
            adminMapping.Add(AdministrationType.RatesReport, FLX_ADMIN_FUNCTION.ADMIN_RATES_REPORT);
            adminMapping.Add(AdministrationType.TransactionTotalReport, FLX_ADMIN_FUNCTION.ADMIN_REPORT_TOTALS);
            adminMapping.Add(AdministrationType.SendLogMicros, FLX_ADMIN_FUNCTION.ADMIN_NOTSET);
            adminMapping.Add(AdministrationType.TransactionDetailReport, FLX_ADMIN_FUNCTION.ADMIN_REPORT_LOG);
            adminMapping.Add(AdministrationType.UpdateFee, FLX_ADMIN_FUNCTION.ADMIN_UPDATEFEETABLE);
            adminMapping.Add(AdministrationType.UpdatePSAM, FLX_ADMIN_FUNCTION.ADMIN_UPDATEPSAM);
            adminMapping.Add(AdministrationType.ClearDataStore, FLX_ADMIN_FUNCTION.ADMIN_CLEARDATASTORE);
            adminMapping.Add(AdministrationType.RestartTerminal, FLX_ADMIN_FUNCTION.ADMIN_RESTARTTERMINAL);
            adminMapping.Add(AdministrationType.NetworkReport, FLX_ADMIN_FUNCTION.ADMIN_NETWORK_REPORT);
            adminMapping.Add(AdministrationType.EventLogPrint, FLX_ADMIN_FUNCTION.ADMIN_EVENTLOG_PRINT);
            adminMapping.Add(AdministrationType.EventLogSend, FLX_ADMIN_FUNCTION.ADMIN_EVENTLOG_SEND);
            adminMapping.Add(AdministrationType.EventLogDelete, FLX_ADMIN_FUNCTION.ADMIN_EVENTLOG_DELETE);
            adminMapping.Add(AdministrationType.GratuityReceipt, FLX_ADMIN_FUNCTION.ADMIN_GRATUITY_RECEIPT);
            adminMapping.Add(AdministrationType.AdviceForwarding, FLX_ADMIN_FUNCTION.ADMIN_ADVICEFORWARDING);
            adminMapping.Add(AdministrationType.RotateLog, FLX_ADMIN_FUNCTION.ADMIN_NOTSET);
            adminMapping.Add(AdministrationType.DownloadDccRates, FLX_ADMIN_FUNCTION.ADMIN_DOWNLOADDCCRATES);

            currencyMapping = new Dictionary<string, FLX_CURR_CODES>();
            currencyMapping.Add("CHF", FLX_CURR_CODES.CHF);
            currencyMapping.Add("DKK", FLX_CURR_CODES.DKK);
            currencyMapping.Add("EUR", FLX_CURR_CODES.EUR);
            currencyMapping.Add("GBP", FLX_CURR_CODES.GBP);
            currencyMapping.Add("ISK", FLX_CURR_CODES.ISK);
            currencyMapping.Add("JPY", FLX_CURR_CODES.JPY);
            currencyMapping.Add("NOK", FLX_CURR_CODES.NOK);
            currencyMapping.Add("SEK", FLX_CURR_CODES.SEK);
            currencyMapping.Add("USD", FLX_CURR_CODES.USD);

            observers = new List<IObserverGuid>();

            // The working directory sits next to the executing assembly and is named after the
            // driver file and the lowercased port, e.g. "driver.dll" on "COM3" gives "<app
            // dir>\driver_com3"; this gives each port its own driver copy and its own log
            // directory.
            string workingDir = string.Format("{0}\\{1}_{2}", Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), Path.GetFileNameWithoutExtension(pathToDriver), ipComPort.ToLower());

            if (!Directory.Exists(workingDir))
            {
                Directory.CreateDirectory(workingDir);
            }

            string driverInInstanceDir = string.Format("{0}\\{1}", workingDir, Path.GetFileName(pathToDriver));

            // File.Copy without overwrite throws when the target exists, so an earlier copy is
            // deleted first and replaced by the current driver file.
            if (File.Exists(driverInInstanceDir))
            {
                File.Delete(driverInInstanceDir);
            }

            File.Copy(pathToDriver, driverInInstanceDir);

            flxDriverInstance = new FlxDriverInstance(driverInInstanceDir);
            LogManager.Log("Flex driver instance pointer: " + flxDriverInstance.GetDllPointer());

            // All twelve callbacks are assigned and then registered with the driver in one
            // RegisterCallBacks call.
            flxDriverInstance.VerSigConfirm = VerSigConfirmation;
            flxDriverInstance.SetCardData = SetCardData;
            flxDriverInstance.PrintReceipt = PrintReceipt;
            flxDriverInstance.DisplayStatus = DisplayStatus;
            flxDriverInstance.Abort = Abort;
            flxDriverInstance.AdviceFlag = AdviceFlag;
            flxDriverInstance.StopList = StopList;
            flxDriverInstance.GetBinaryReceipt = GetBinaryReceipt;
            flxDriverInstance.Menu = Menu;
            flxDriverInstance.MenuResult = MenuResult;
            flxDriverInstance.GetToken = GetToken;
            flxDriverInstance.PutToken = PutToken;
            flxDriverInstance.RegisterCallBacks();

            // Any port string containing "COM" (case-sensitive) is treated as serial; everything
            // else, "com3" included, is treated as Ethernet.
            COM_TYPE comType = ipComPort.Contains ("COM") ? COM_TYPE.RS232_COMM : COM_TYPE.ETHERNET_COMM;
            LogManager.Log("Setting logdir configuration: " + workingDir);
            // The log directory is passed with a trailing backslash; the same connection type is
            // given for both configuration calls.
            flxDriverInstance.SetConfiguration((int)DRIVER_PATH.FLX_LOGDIR, (int)comType, workingDir + "\\", 0);

            LogManager.Log("Setting connection configuration: {0}:{1}", ipComPort, portBaud);
            flxDriverInstance.SetConfiguration((int)DRIVER_PATH.FLX_COMPORT, (int)comType, ipComPort, portBaud);


            // Settings TraceLevel values 1 to 3 select increasing trace detail; any other value,
            // including 0, turns tracing off.
            FLX_TRACE_LEVEL traceLevel = FLX_TRACE_LEVEL.FLX_NO_TRACE_AT_ALL;
            switch (Settings.Instance.TraceLevel)
            {
                case 1:
                    traceLevel = FLX_TRACE_LEVEL.FLX_CONF_TRACE;
                    break;
                case 2:
                    traceLevel = FLX_TRACE_LEVEL.FLX_CONF_EXTTRACE;
                    break;
                case 3:
                    traceLevel = FLX_TRACE_LEVEL.FLX_CONF_EXTTRACE_PLUS;
                    break;
            }

            LogManager.Log("Setting trace level: " + traceLevel);
            flxDriverInstance.SetTrace(traceLevel);
        }

        /// <summary>
        /// Each of these four methods calls the matching driver function, logs its result and
        /// duration, and changes connectionState only on CONNECT_OK, so a failure leaves the
        /// tracked state as it was.
        /// </summary>
        public bool Connect()
        {
            LogManager.Log("Connecting to terminal");
            Stopwatch stopwatch = Stopwatch.StartNew();
            CONNECT_RETURN_VALUES ret = flxDriverInstance.Connect(0);
            LogManager.Log("Connect result: {0} in {1} ms", ret, stopwatch.ElapsedMilliseconds);
            if (ret == CONNECT_RETURN_VALUES.CONNECT_OK)
            {
                connectionState = CONNECTION_STATE.CONNECTED;   
            }
            return ret == CONNECT_RETURN_VALUES.CONNECT_OK;
        }

        public bool Open()
        {
            LogManager.Log("Opening terminal");
            Stopwatch stopwatch = Stopwatch.StartNew();
            CONNECT_RETURN_VALUES ret = flxDriverInstance.Open();
            LogManager.Log("Open result: {0} in {1} ms", ret, stopwatch.ElapsedMilliseconds);
            if (ret == CONNECT_RETURN_VALUES.CONNECT_OK)
            {
                connectionState = CONNECTION_STATE.OPEN;
            }
            return ret == CONNECT_RETURN_VALUES.CONNECT_OK;
        }

        public bool Close()
        {
            LogManager.Log("Closing");
            Stopwatch stopwatch = Stopwatch.StartNew();
            CONNECT_RETURN_VALUES ret = flxDriverInstance.Close();
            LogManager.Log("Close result: {0} in {1} ms", ret, stopwatch.ElapsedMilliseconds);
            if (ret == CONNECT_RETURN_VALUES.CONNECT_OK)
            {
                // Closing drops back to CONNECTED, not DISCONNECTED, so CheckConnection can Open
                // again without a new Connect.
                connectionState = CONNECTION_STATE.CONNECTED;
            }
            return ret == CONNECT_RETURN_VALUES.CONNECT_OK;
        }

        public bool Disconnect()
        {
            LogManager.Log("Disconnecting terminal");
            Stopwatch stopwatch = Stopwatch.StartNew();
            CONNECT_RETURN_VALUES ret = flxDriverInstance.Disconnect();
            LogManager.Log("Disconnect result: {0} in {1} ms", ret, stopwatch.ElapsedMilliseconds);
            if (ret == CONNECT_RETURN_VALUES.CONNECT_OK)
            {
                connectionState = CONNECTION_STATE.DISCONNECTED;
            }
            return ret == CONNECT_RETURN_VALUES.CONNECT_OK;
        }

        /// <summary>
        /// Tries up to three rounds to bring the link to OPEN and does nothing if it is already
        /// OPEN. It never throws on failure: callers must check connectionState afterwards.
        /// Progress messages go to the given id rather than currentClient.
        /// </summary>
        public void CheckConnection(Guid id)
        {
            int retryCount = 0;
            DateTime startDate = DateTime.Now;
            while (connectionState != CONNECTION_STATE.OPEN && retryCount < 3)
            {
                retryCount++;

                if (retryCount == 1)
                {
                    CallOnNext(id, "ÅBNER TERMINAL");
                }
                else
                {
                    CallOnNext(id, "ÅBNER TERMINAL (PRØVER IGEN)");
                }

                // After a successful Connect a failed Open gets one Close and Open more within the
                // same round; if that still fails, the loop runs another round.
                if (Connect())
                {
                    if (!Open())
                    {
                        CallOnNext(id, "KONTROLLERER STATUS");
                        Close();
                        Open();
                    }
                }
                else
                {
                    // The 20-second limit is checked only after a failed Connect, e.g. a first
                    // Connect that takes 25 s and fails ends the loop at once; the message stays
                    // in the response and becomes the completion's StatusMessage.
                    if (DateTime.Now > startDate.AddSeconds(20))
                    {
                        response.StatusMessage = "INGEN FORBINDELSE";
                        return;
                    }
                    else
                    {
                        CallOnNext(id, "KONTROLLERER FORBINDELSE");
                        // Close and Disconnect reset the link before the next round's Connect.
                        Close();
                        Disconnect();
                    }
                }
            }
        }

        /// <summary>
        /// Returns at once: a busy terminal gets an immediate error OnCompleted to the caller
        /// without changing any state; otherwise the work runs on a thread named "Administration"
        /// and its result arrives later through OnCompleted.
        /// </summary>
        public void Administration(Guid id, AdministrationType administrationType)
        {
            if (operationInProgress)
            {
                CallOnCompleted(id, new PaymentResponse() {Status = Status.Error, StatusMessage = "TERMINAL ER OPTAGET"});
                return;
            }

            operationInProgress = true;
            currentClient = id;

            new Thread(
                () =>
                {
                    if (administrationType == AdministrationType.DriverVersion)
                    {
                        int ver = flxDriverInstance.GetDllVersion();
                        // The version int holds four bytes, each printed in hex, e.g. 0x010A0000
                        // gives "1.a.0.0". No terminal connection is needed for this branch.
                        string version = string.Format("{0:x01}.{1:x01}.{2:x01}.{3:x01}", (ver >> 24) & 0xFF, (ver >> 16) & 0xFF, (ver >> 8) & 0xFF,(ver >> 0) & 0xFF);
                        CallOnPrint(currentClient, new string[] { "Point Flex Driver", "Version " + version });
                        response = new PaymentResponse();
                        response.Status = Status.Completed;
                        response.StatusMessage = "COMPLETED";
                        CallOnCompleted(currentClient, response);
                        currentClient = Guid.Empty;
                        operationInProgress = false;
                        return;
                    }

                    FLX_ADMIN_FUNCTION adminFunction = FLX_ADMIN_FUNCTION.ADMIN_NOTSET;
                    if (adminMapping.ContainsKey(administrationType))
                    {
                        adminFunction = adminMapping[administrationType];
                    }
                    else
                    {
                        // This error is written into the response object of the previous
                        // operation, since the fresh response is created only further down.
                        response.Status = Status.Error;
                        response.StatusMessage = "FUNKTION IKKE FUNDET";
                        CallOnCompleted(currentClient, response);
                        operationInProgress = false;
                        currentClient = Guid.Empty;
                        return;
                    }

                    // A fresh response makes sure the callbacks of this run fill a clean result.
                    response = new PaymentResponse();

                    RETURN_VALUES ret = RETURN_VALUES.FAILURE;
                    uint newReferenceNumber = 0;
                    try
                    {
                        CheckConnection(id);
                        if (connectionState == CONNECTION_STATE.OPEN)
                        {
                            ret = flxDriverInstance.Administration(adminFunction, ref newReferenceNumber);
                            LogManager.Log("Administration result: " + ret);
                            // Retries once only when the call failed and the tracked state is
                            // CONNECTED; a DISCONNECTED state, e.g. after an "INGEN FORBINDELSE"
                            // status, does not trigger it.
                            if (ret == RETURN_VALUES.FAILURE && connectionState == CONNECTION_STATE.CONNECTED)
                            {
                                CheckConnection(id);
                                if (connectionState == CONNECTION_STATE.OPEN)
                                {
                                    ret = flxDriverInstance.Administration(adminFunction, ref newReferenceNumber);
                                    LogManager.Log("Retry administration result: " + ret);
                                }
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        LogManager.Log(e);
                    }


                    // Only the driver result decides the status; StatusMessage keeps whatever
                    // DisplayStatus or CheckConnection last stored. Exceptions above leave ret at
                    // FAILURE, so completion is still sent.
                    response.Status = ret == RETURN_VALUES.SUCCESS ? Status.Completed : Status.Error;

                    CallOnCompleted(currentClient, response);
                    currentClient = Guid.Empty;

                    operationInProgress = false;
                }) {Name = "Administration"}.Start();
        }

        /// <summary>
        /// Same busy check and threading as Administration. The amount is sent without its sign in
        /// hundredths, rounded to the nearest unit: -125.50 becomes 12550. An amount too large for
        /// UInt32 throws inside the try, which is logged and reported as an error.
        /// </summary>
        public void Transaction(Guid id, TransactionType type, MerchantInitiative initiative, double amount,
                                int offlineAuth)
        {
            if (operationInProgress)
            {
                CallOnCompleted(id, new PaymentResponse() {Status = Status.Error, StatusMessage = "TERMINAL ER OPTAGET"});
                return;
            }

            operationInProgress = true;
            currentClient = id;


            
            new Thread(
                () =>
                    {
                        // Types not listed here, Cancellation included, fall back to
                        // FLX_TRANS_CANCELLATION; the key-entry types add the KEYENTERED flag to
                        // purchase or refund.
                        FLX_TRANSTYPE transType = FLX_TRANSTYPE.FLX_TRANS_CANCELLATION;
                        switch (type)
                        {
                            case TransactionType.Purchase:
                                transType = FLX_TRANSTYPE.FLX_TRANS_PURCHASE;
                                break;
                            case TransactionType.Refund:
                                transType = FLX_TRANSTYPE.FLX_TRANS_REFUND;
                                break;
                            case TransactionType.PurchaseKeyEntry:
                                transType = FLX_TRANSTYPE.FLX_TRANS_PURCHASE;
                                transType |= FLX_TRANSTYPE.FLX_TRANS_KEYENTERED;
                                break;
                            case TransactionType.RefundKeyEntry:
                                transType = FLX_TRANSTYPE.FLX_TRANS_REFUND;
                                transType |= FLX_TRANSTYPE.FLX_TRANS_KEYENTERED;
                                break;
                            case TransactionType.TokenOrigAuth:
                                transType = FLX_TRANSTYPE.FLX_TRANS_ORIGINAL_AUTH;
                                break;
                            case TransactionType.TokenSuppAuth:
                                transType = FLX_TRANSTYPE.FLX_TRANS_SUPP_AUTH;
                                break;
                            case TransactionType.TokenCapture:
                                transType = FLX_TRANSTYPE.FLX_TRANS_CAPTURE;
                                break;
                            case TransactionType.TokenReversalAuth:
                                transType = FLX_TRANSTYPE.FLX_TRANS_REVERSAL_AUTH;
                                break;
                        }
                        // Initiatives not listed fall back to forced signature.
                        FLX_MERCHANT_INITIATIVE merchantInitiative = FLX_MERCHANT_INITIATIVE.MI_FORCED_SIGNATURE;
                        switch (initiative)
                        {
                            case MerchantInitiative.Pin:
                                merchantInitiative = FLX_MERCHANT_INITIATIVE.MI_PIN;
                                break;
                            case MerchantInitiative.Online:
                                merchantInitiative = FLX_MERCHANT_INITIATIVE.MI_ONLINE;
                                break;
                            case MerchantInitiative.Offline:
                                merchantInitiative = FLX_MERCHANT_INITIATIVE.MI_OFFLINE;
                                break;
                            case MerchantInitiative.ForcedCVM:
                                merchantInitiative = FLX_MERCHANT_INITIATIVE.MI_FORCED_CVM;
                                break;
                            case MerchantInitiative.ForcedPin:
                                merchantInitiative = FLX_MERCHANT_INITIATIVE.MI_FORCED_PIN;
                                break;
                            case MerchantInitiative.ForcedSignature:
                                merchantInitiative = FLX_MERCHANT_INITIATIVE.MI_FORCED_SIGNATURE;
                                break;
                        }

                        FLX_CURR_CODES currencyCode = FLX_CURR_CODES.NOT_SET;
                        // The currency sent to the driver is always DKK.
                        currencyCode = FLX_CURR_CODES.DKK;

                        response = new PaymentResponse();

                        // Per-run state is reset: offlineAuth for StopList, cancel so that an
                        // abort requested before this point is discarded, and localCard so a
                        // previous card does not trigger the completion step.
                        this.offlineAuth = offlineAuth;
                        cancel = false;
                        localCard = false;

                        RETURN_VALUES ret = RETURN_VALUES.FAILURE;
                        uint transNum = 0;
                        // Customer id is always 0; the retry passes a literal 0 as well.
                        uint customerId = 0;
                        try
                        {
                            CheckConnection(id);
                            if (connectionState == CONNECTION_STATE.OPEN)
                            {
                                ret = flxDriverInstance.CardTransaction(transType, Convert.ToUInt32(Math.Abs(amount) * 100), currencyCode, merchantInitiative,
                                    customerId, ref transNum);
                                LogManager.Log("Transaction result: " + ret);
                                if (ret == RETURN_VALUES.FAILURE && connectionState == CONNECTION_STATE.CONNECTED)
                                {
                                    CheckConnection(id);
                                    if (connectionState == CONNECTION_STATE.OPEN)
                                    {
                                        ret = flxDriverInstance.CardTransaction(transType,
                                                                                Convert.ToUInt32(Math.Abs(amount) * 100),
                                                                                currencyCode, merchantInitiative, 0, ref transNum
                                                                                );
                                        LogManager.Log("Retry transaction result: " +
                                                            ret);
                                    }
                                }

                                // For cards flagged by SetCardData, an approved transaction is
                                // completed (0 keeps it) and the result comes from that completion.
                                if (localCard && ret == RETURN_VALUES.SUCCESS)
                                {
                                    int completionStatus = 0;
                                    ret = flxDriverInstance.CompleteExtCardTransaction(completionStatus);
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            LogManager.Log(e);
                        }

                        // On failure all amounts are zeroed, so no tender, fee or gratuity object
                        // is attached below; the status message keeps the last terminal text.
                        if (ret == RETURN_VALUES.SUCCESS)
                        {
                            response.Status = Status.Completed;
                            response.StatusMessage = "TRANSAKTION GENNEMFØRT";
                        }
                        else
                        {
                            response.Status = Status.Error;
                            response.TenderAmount = 0;
                            response.FeeAmount = 0;
                            response.GratuityAmount = 0;
                            response.DiscountAmountProcent = 0;
                        }

                        // These types report no tender amount even when they succeed, so no tender
                        // object is attached.
                        if (type == TransactionType.TokenOrigAuth || type == TransactionType.TokenReversalAuth || type == TransactionType.Cancellation)
                        {
                            response.TenderAmount = 0;
                        }

                        // The tender object comes from Settings.IssuerId using the issuer id from
                        // SetCardData or GetBinaryReceipt; an unknown issuer gets the default
                        // tender media.
                        if (response.TenderAmount > 0)
                        {
                            if (Settings.Instance.IssuerId.ContainsKey(response.IssuerId))
                            {
                                LogManager.Log("Adding tender to payment response");
                                response.TenderObjNum = Settings.Instance.IssuerId[response.IssuerId];
                            }
                            else
                            {
                                LogManager.Log("Adding default tender to payment response");
                                response.TenderObjNum = Settings.Instance.DefaultTenderMedia;
                            }
                        }

                        // Fee and gratuity objects are attached only for positive amounts.
                        if (response.FeeAmount > 0)
                        {
                            LogManager.Log("Adding fee service charge to payment response");
                            response.FeeObjNum = Settings.Instance.Fee;
                        }

                        if (response.GratuityAmount > 0)
                        {
                            LogManager.Log("Adding gratuity service charge to payment response");
                            response.GratuityObjNum = Settings.Instance.Gratuity;
                        }

                        // Completion is always sent, and the busy flag is cleared only after
                        // observers return, so a new operation started from inside OnCompleted
                        // gets "TERMINAL ER OPTAGET".
                        CallOnCompleted(currentClient, response);
                        currentClient = Guid.Empty;

                        operationInProgress = false;
                    }) {Name = "Transaction"}.Start();
        }

        /// <summary>
        /// Only sets flags, taking effect at the driver's next Abort or VerSigConfirmation poll; it
        /// also redirects currentClient to id. With no operation running the flag stays set until
        /// the next Transaction clears it, and Administration does not clear it.
        /// </summary>
        public void AbortOperation(Guid id)
        {
            currentClient = id;
            cancel = true;
        }

        /// <summary>
        /// Stores the answer for the next VerSigConfirmation or MenuResult poll and redirects
        /// currentClient to id; an answer given when no question is pending waits until one of
        /// those callbacks consumes it.
        /// </summary>
        public void SetMenuResult(Guid id, int menuResult)
        {
            currentClient = id;
            this.menuResult = menuResult;
        }
    }
}
