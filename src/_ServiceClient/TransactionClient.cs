namespace TalbeDor._ServiceClient
{
    #region Using directives

    using System;
    using System.Linq;
    using System.ServiceModel;
    using System.Windows.Forms;
    using TalbeDor._SheardObjects.Observer;
    using TalbeDor._SharedObjects;
    using TalbeDor._SharedObjects.Log;
    using TalbeDor._SharedObjects.Payment;
    using TalbeDor._SheardObjects.Settings;
    using TalbeDor._Forms;

    #endregion

    /// <summary>
    /// With UseSynchronizationContext = false, service callbacks are not marshalled to the Windows
    /// Forms thread. They are therefore handled on other threads even while Application.Run is
    /// blocking the calling thread.
    /// </summary>
    [CallbackBehavior(UseSynchronizationContext = false)]
    public class TransactionClient : IObserver
    {
        #region Fields

        /// <summary>
        /// Printer number that OnPrint sends receipts to. Each Administration or Transaction call
        /// sets it before the client starts work; until then it is 0.
        /// </summary>
        private int printer;
        private string[] print;
        private PaymentServiceClient client;
        /// <summary>
        /// rvc and chk_num feed the extra receipt line in OnPrint. Transaction sets them before
        /// starting its first attempt.
        /// </summary>
        private int rvc;
        private int chk_num;
        private int terminalNumber;
        #endregion

        /// <summary>
        /// Subscribing in the constructor means print callbacks reach OnPrint from the first
        /// operation onward.
        /// </summary>
        public TransactionClient(int terminalNumber)
        {
            LogManager.Log("Creating TransactionClient: TerminalNumber " + terminalNumber);

            this.terminalNumber = terminalNumber;

            LogManager.Log("Creating PaymentServiceClient");
            this.client = new PaymentServiceClient(terminalNumber, "127.0.0.1");
            this.client.Subscribe(this);
        }

        /// <summary>
        /// OnNext, OnProgress, OnMenu and OnCompleted do nothing here. The forms subscribed during
        /// each operation are the other observers of the client.
        /// </summary>
        public void OnNext(string value)
        {
        }

        public void OnProgress()
        {
        }

        public void OnMenu(string[] content, string[] options)
        {
        }

        /// <summary>
        /// Inserts one line after the first line containing "STATUS" (case-sensitive), then prints
        /// through the stored printer. For example, rvc 12 and chk_num 345 give "    RVC: 0000012
        /// CHK: 0345". PadLeft never truncates, so longer numbers print in full. A receipt without
        /// a STATUS line prints unchanged.
        /// </summary>
        public void OnPrint(string[] lines)
        {
        
          LogManager.Log("OnPrint");

          var list = lines.ToList();
          var i = list.FindIndex(x => x.Contains("STATUS"));
          if (i > -1)
          {
              var rvcText = "RVC: " + this.rvc.ToString().PadLeft(7, '0');
              var chkText = "CHK: " + this.chk_num.ToString().PadLeft(4, '0');
              list.Insert(i + 1, "    " + rvcText + "   " + chkText);
              lines = list.ToArray();
          }
          

          this.print = lines;
          this.client.Print(this.printer, lines);
        }
        public void OnCompleted(PaymentResponse response)
        {
        }

        /// <summary>
        /// Application.Run blocks until the admin form closes. Only then does WaitForResponse
        /// collect the result, which is written as one line with its line breaks removed.
        /// </summary>
        public void Administration(int printer, AdministrationType type)
        {
            LogManager.Log("Administration: {0}", type);

            this.printer = printer;

            var adminFrom = new AdminFrom(this.client);
            this.client.Subscribe(adminFrom);
            this.client.Administration(type);

            Application.Run(adminFrom);

            var response = this.client.WaitForResponse();
            Console.WriteLine(response.ToXml().Replace(Environment.NewLine, ""));
        }

        public void Transaction(bool asynchronous, TransactionType type, MerchantInitiative initiative, int printer, int emp_num, int rvc, int chk_num, int chk_seq, int order_type, double ttl_due, double amount, int offlineAuth)
        {
            LogManager.Log("Transaction: {0}, {1}", type, initiative);
            // The settled result (card, cash or cancel) once there is one; in synchronous mode the
            // caller gets it even when saving the token or posting fails afterwards.
            PaymentResponse settled = null;
            try
            {
                this.printer = printer;
                this.rvc = rvc;
                this.chk_num = chk_num;

                var completed = false;
                if (asynchronous)
                {
                    // Asynchronous mode needs a non-negative amount that covers ttl_due, plus
                    // non-zero order_type, rvc, chk_num, chk_seq and emp_num; otherwise it falls
                    // back to synchronous. For example, ttl_due 100 with amount 50 falls back.
                    if (amount < ttl_due || amount < 0 || order_type == 0 || rvc == 0 || chk_num == 0 || chk_seq == 0 || emp_num == 0)
                    {
                        LogManager.Log("Asynchronous transaction was requested, but not allowed");
                        asynchronous = false;
                    }
                }

                if (asynchronous)
                {
                    LogManager.Log("Writing asynchronous payment response");
                    // In asynchronous mode the caller gets a Completed response with the
                    // ServiceTotal tender at once, before any card work. The real tender is posted
                    // later through PostTransactions.
                    var response = new PaymentResponse { TenderObjNum = Settings.Instance.ServiceTotal, Status = Status.Completed };
                    Console.WriteLine(response.ToXml().Replace(Environment.NewLine, ""));
                }
                // Each pass makes one transaction attempt. The loop ends when a response is
                // Completed or no endpoint is found; any other exception leaves it through the
                // outer catch.
                while (completed == false)
                {
                    try
                    {
                        PaymentResponse response = null;
                        ProgressForm progressForm = null;
                        try
                        {
                            progressForm = new ProgressForm(this.client, asynchronous);
                            this.client.Subscribe(progressForm);

                            LogManager.Log("Initiating transaction");
                            this.client.Transaction(amount, offlineAuth, type, initiative);
                            Application.Run(progressForm);

                            LogManager.Log("Waiting for response");
                            response = this.client.WaitForResponse();
                            LogManager.Log("Received response");
                        }
                        catch (Exception)
                        {
                            // Any failure to start or finish the call becomes an error response,
                            // so the operator still gets the retry, offline, cash or cancel
                            // choice. A form that never showed takes no callbacks of a later pass.
                            this.client.Unsubscribe(progressForm);
                            response = new PaymentResponse { Status = Status.Error, StatusMessage = "INGEN FORBINDELSE TIL SERVICE" };
                        }


                        if (response.Status == Status.Error)
                        {
                            // If the menu closes without a choice, result stays -1 and no branch
                            // below matches. The response is still an error, so the loop makes
                            // another attempt, as if option 0 had been chosen.
                            int result = -1;
                            MenuForm.MenuResultCallBack del = delegate(int res) { result = res; };
                            string[] errorContent = { "Status: " + response.StatusMessage, "-----------------------------", "Amount: " + amount, "Total due: " + ttl_due, "Type: " + type, "Initiativ: " + initiative };
                            string[] errorOptions = { "PRØV IGEN", "OFFLINE", "KONTANT", "AFBRYD" };


                            LogManager.Log("Showing error form");
                            LogManager.Log("Error form content:", errorContent);
                            LogManager.Log("Error form options:", errorOptions);
                            using (var menu = new MenuForm(del, errorContent, errorOptions))
                            {
                                menu.ShowDialog();
                            }
                            if (result == 0)
                            {
                                LogManager.Log("Choice from error form: retry");
                            }
                            else if (result == 1)
                            {
                                LogManager.Log("Choice from error form: offline");
                                // Offline applies to every later pass of this call, not just the
                                // next one.
                                initiative = MerchantInitiative.Offline;
                            }
                            else if (result == 2)
                            {
                                LogManager.Log("Choice from error form: cash");
                                completed = true;
                                // Cash settles the full amount as CashTenderMedia, with zero auth,
                                // fee, gratuity and card number. The status is switched to
                                // Completed so the block below posts or writes it like a card
                                // result.
                                response.Status = Status.Completed;
                                response.TenderAmount = amount;
                                response.TenderObjNum = Settings.Instance.CashTenderMedia;
                                response.TenderAuth = 0;
                                response.FeeAmount = 0;
                                response.FeeObjNum = 0;
                                response.GratuityAmount = 0;
                                response.GratuityObjNum = 0;
                                response.Pan = 0;
                            }
                            else if (result == 3)
                            {
                                LogManager.Log("Choice from error form: cancel");
                                completed = true;
                                response.Status = Status.Completed;
                                // Cancel completes with every tender, fee and gratuity field at
                                // zero.
                                response.TenderAmount = 0;
                                response.TenderObjNum = 0;
                                response.TenderAuth = 0;
                                response.FeeAmount = 0;
                                response.FeeObjNum = 0;
                                response.GratuityAmount = 0;
                                response.GratuityObjNum = 0;
                                response.Pan = 0;
                            }
                        }

                        if (response.Status == Status.Completed)
                        {
                            settled = response;
                            // Completed responses here include the cash and cancel choices as well
                            // as card results. Only a non-empty TokenId leads to SaveToken.
                            if (!string.IsNullOrEmpty(response.TokenId))
                            {
                                this.client.SaveToken(printer, emp_num, rvc, chk_num, chk_seq, response.TokenData, response.TokenId);
                            }

                            if (asynchronous)
                            {
                                // Blocks this thread for 250 ms, then posts the settled tender,
                                // fee and gratuity to the check given by printer, emp_num, rvc,
                                // chk_num, chk_seq and order_type.
                                System.Threading.Thread.Sleep(250);
                                LogManager.Log("Posting transactions through API");
                                this.client.PostTransactions(printer, emp_num, rvc, chk_num, chk_seq, order_type, response.TenderAmount, response.TenderObjNum, response.TenderAuth, response.FeeAmount, response.FeeObjNum, response.GratuityAmount, response.GratuityObjNum);
                                LogManager.Log("Posting transactions completed");
                            }
                            else
                            {
                                LogManager.Log("Saving response to caller");
                                Console.WriteLine(response.ToXml().Replace(Environment.NewLine, ""));
                            }

                            completed = true;
                          }

                        
                      
                    }
                    catch (EndpointNotFoundException ex)
                    {
                        // No endpoint ends the loop. In synchronous mode the caller gets the
                        // settled result, so it is not left waiting; in asynchronous mode it
                        // has its response already.
                        MessageBox.Show("No connection to payment service");
                        // Failures while starting or waiting are already turned into error
                        // responses by the inner catch. This handler therefore sees the ones
                        // raised later, such as from SaveToken or PostTransactions.
                        LogManager.Log(ex);
                        completed = true;
                        if (!asynchronous)
                        {
                            LogManager.Log("Saving response to caller");
                            // Without a settled result, the caller gets a bare Completed response
                            // with no tender fields set.
                            var response = settled ?? new PaymentResponse { Status = Status.Completed };
                            Console.WriteLine(response.ToXml().Replace(Environment.NewLine, ""));
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Other errors are logged and shown. They write no response to the caller, except
                // the settled result in synchronous mode.
                LogManager.Log(e);
                MessageBox.Show(e.Message);
                if (!asynchronous && settled != null)
                {
                    LogManager.Log("Saving response to caller");
                    Console.WriteLine(settled.ToXml().Replace(Environment.NewLine, ""));
                }
            }
        }


    }
}
