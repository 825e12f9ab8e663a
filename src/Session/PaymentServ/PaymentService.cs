/*
 * A single WCF service instance, shared by all clients and called concurrently, routes payment
 * requests to the terminal connection at the given index and reports back to every subscribed
 * client callback. The request methods, and anything holding this service as its IObserverGuid,
 * report through OnNext, OnProgress, OnMenu, OnPrint and OnCompleted. Each of these logs and then
 * queues one broadcast on a single task chain, so clients see the broadcasts in call order.
 * Observers that throw are collected in failedObservers and dropped after each broadcast. Printing
 * and posting to the API client run as thread-pool items and report their outcome through OnNext.
 */
using TalbeDor.Business.ApiClient;
using TalbeDor.Business.Loyality;
using TalbeDor.Business.PaymentConnection;
using TalbeDor._SharedObjects.Log;
using TalbeDor._SharedObjects.Payment;
using TalbeDor._SheardObjects.Observer;
using TalbeDor._SheardObjects.Settings;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.ServiceModel;
using System.Threading;
using System.Threading.Tasks;

namespace TalbeDor.Session.PaymentServ {
    [ServiceBehavior(
        InstanceContextMode = InstanceContextMode.Single,
        ConcurrencyMode = ConcurrencyMode.Multiple,
        IgnoreExtensionDataObject = true
    )]
    public class PaymentService : IPaymentService, IObserverGuid {
        /// <summary>
        /// Every access takes this list's own lock. failedObservers is only touched while that lock
        /// is held.
        /// </summary>
        private List<IPaymentServiceCallback> observers;
        private List<IPaymentServiceCallback> failedObservers;

        private IPaymentConnection[] paymentConnections;
        private IMicrosApiClient apiClient;
        private ILoyalityConnection loyalityConnection;
        // The callbacks go out one after another in the order they were made: the thread pool runs queued
        // items in any order, and a receipt (OnPrint) that follows OnCompleted is lost to its client.
        private Task callbacks = Task.FromResult(0);
        /// <summary>
        /// Serialises extending the chain, because service calls arrive concurrently.
        /// </summary>
        private readonly object callbacksLock = new object();

        public void Subscribe() {
            var client = OperationContext.Current;
            LogManager.Log("Subscribing new observer: " + client.SessionId);
            lock (observers) { observers.Add(client.GetCallbackChannel<IPaymentServiceCallback>()); }
        }

        public void Unsubscribe() {
            var client = OperationContext.Current;
            LogManager.Log("Unsubscribing observer: " + client.SessionId);
            // Found by its session: Mono hands out a new callback channel object on every call.
            lock (observers) { observers.RemoveAll(x => ((IContextChannel)x).SessionId == client.SessionId); }
        }

        private void QueueCallback(WaitCallback callback) {
            // ContinueWith runs each callback after the previous task finishes, whether that task
            // completed or faulted, so one failing broadcast does not stall the later ones.
            lock (callbacksLock) { callbacks = callbacks.ContinueWith(t => callback(null)); }
        }

        /// <summary>
        /// Must be called with observers locked. It removes every observer whose callback threw
        /// during the broadcast and empties the failure list for the next broadcast.
        /// </summary>
        private void RemoveObservers() {
            if (failedObservers.Count > 0) {
                foreach (var observer in failedObservers) {
                    if (observers.Contains(observer)) {
                        LogManager.Log("Removing observer ");
                        observers.Remove(observer);
                    }
                }
                failedObservers.Clear();
            }
        }


        public void OnNext(Guid id, string value) {
            LogManager.Log("OnNext: {0}", value);
            QueueCallback((x) => {
                lock (observers) {
                    foreach (var observer in observers) {
                        // One failing client does not stop the broadcast: its exception is caught,
                        // and it is removed once all observers have been called.
                        try {
                            observer.OnNext(id, value);
                        }
                        catch (Exception) { failedObservers.Add(observer); }
                    }
                    RemoveObservers();
                }
            });
        }

        public void OnProgress(Guid id) {
            QueueCallback((x) => {
                lock (observers) {
                    foreach (var observer in observers) {
                        try {
                            observer.OnProgress(id);
                        }
                        catch (Exception) { failedObservers.Add(observer); }
                    }
                    RemoveObservers();
                }
            });
        }

        public void OnMenu(Guid id, string[] content, string[] options) {
            LogManager.Log("OnMenu:", content);
            QueueCallback((x) => {
                lock (observers) {
                    foreach (var observer in observers) {
                        try {
                            observer.OnMenu(id, content, options);
                        }
                        catch (Exception) { failedObservers.Add(observer); }
                    }
                    RemoveObservers();
                }
            });
        }

        public void OnPrint(Guid id, string[] lines) {
            // Lines are trimmed for the log only; observers receive them unchanged.
            LogManager.Log("OnPrint:", lines.Select(x => x.Trim()).ToArray());
            QueueCallback((x) => {
                lock (observers) {
                    foreach (var observer in observers) {
                        try {
                            observer.OnPrint(id, lines);
                        }
                        catch (Exception) { failedObservers.Add(observer); }
                    }
                    RemoveObservers();
                }
            });
        }

        /// <summary>
        /// Only the status line is always logged. Each amount line is added just when its amount is
        /// above zero.
        /// </summary>
        public void OnCompleted(Guid id, PaymentResponse response) {
            var messages = new List<string>();
            messages.Add(String.Format("IssuerId: {0}, Status: {1}, StatusMessage: {2}",
                 response.IssuerId, response.Status, response.StatusMessage));
            if (response.TenderAmount > 0) {
                messages.Add(String.Format("TenderAmount: {0}, TenderObjNum: {1}, TenderAuth: {2}, Pan: {3}",
                    response.TenderAmount, response.TenderObjNum, response.TenderAuth, response.Pan));
            }
            if (response.FeeAmount > 0) {
                messages.Add(String.Format("FeeAmount: {0}, FeeObjNum: {1}", response.FeeAmount, response.FeeObjNum));
            }
            if (response.GratuityAmount > 0) {
                messages.Add(String.Format("GratuityAmount: {0}, GratuityObjNum: {1}", response.GratuityAmount, response.GratuityObjNum));
            }
            if (response.DiscountAmountProcent > 0) {
                messages.Add(String.Format("DiscountAmountProcent: {0}, DiscountObjNum: {1}", response.DiscountAmountProcent, response.DiscountObjNum));
            }
            LogManager.Log("OnCompleted: ", messages.ToArray());
            QueueCallback((x) => {
                lock (observers) {
                    foreach (var observer in observers) {
                        try {
                            observer.OnCompleted(id, response);
                        }
                        catch (Exception) { failedObservers.Add(observer); }
                    }
                    RemoveObservers();
                }
            });
        }

        public PaymentService(IPaymentConnection[] paymentConnections, IMicrosApiClient apiClient,
            ILoyalityConnection loyalityConnection) {
            observers = new List<IPaymentServiceCallback>();
            failedObservers = new List<IPaymentServiceCallback>();
            this.paymentConnections = paymentConnections;
            this.apiClient = apiClient;
            this.loyalityConnection = loyalityConnection;
        }

        public void Administration(Guid id, int terminalNumber, AdministrationType operation) {
            OnNext(id, String.Format("{0}, {1}", operation.ToString().ToUpper(), terminalNumber));
            // A terminal is valid when terminalNumber is below the number of connections: with 2
            // connections, terminals 0 and 1 are routed and terminal 2 gets an error completion.
            if (paymentConnections.Length >= terminalNumber + 1) {
                paymentConnections[terminalNumber].Administration(id, operation);
            }
            else {
                OnCompleted(id, new PaymentResponse() { Status = Status.Error, StatusMessage = "TERMINAL FINDES IKKE" });
            }
        }

        public void Transaction(Guid id, int terminalNumber, TransactionType type, MerchantInitiative initiative, double amount, int forcedOffline) {
            OnNext(id, String.Format("{0}, {1}, {2}", type.ToString().ToUpper(), initiative.ToString().ToUpper(), terminalNumber));
            // An async tender is settled here without any terminal. It completes at once with a
            // tender object number from settings, or ends in an error when none is configured.
            if (type == TransactionType.AsyncTender) {
                var response = new PaymentResponse();
                // The settings key is the initiative's numeric value minus the numeric value of
                // TransactionType.AsyncTender.
                var asyncKeyCode = (int)initiative - (int)TransactionType.AsyncTender;
                if (Settings.Instance.AsyncTenders.ContainsKey(asyncKeyCode)) {
                    // Stored as a positive amount, so -25.50 and 25.50 both give 25.50.
                    response.TenderAmount = Math.Abs(amount);
                    response.TenderObjNum = Settings.Instance.AsyncTenders[asyncKeyCode];
                    response.Status = Status.Completed;
                    response.StatusMessage = "COMPLETED";
                }
                else {
                    response.Status = Status.Error;
                    response.StatusMessage = "BETALING IKKE FUNDET";
                }
                OnCompleted(id, response);
            }
            else {
                if (paymentConnections.Length >= terminalNumber + 1) {
                    paymentConnections[terminalNumber].Transaction(id, type, initiative, amount, forcedOffline);
                }
                else {
                    OnCompleted(id, new PaymentResponse() { Status = Status.Error, StatusMessage = "TERMINAL FINDES IKKE" });
                }
            }
        }

        public void AbortOperation(Guid id, int terminalNumber) {
            OnNext(id, "AFBRYDER");
            if (paymentConnections.Length >= terminalNumber + 1) {
                paymentConnections[terminalNumber].AbortOperation(id);
            }
            else {
                OnCompleted(id, new PaymentResponse() { Status = Status.Error, StatusMessage = "TERMINAL FINDES IKKE" });
            }
        }

        public void SetMenuResult(Guid id, int terminalNumber, int result) {
            OnNext(id, "MENU VALG");
            if (paymentConnections.Length >= terminalNumber + 1) {
                paymentConnections[terminalNumber].SetMenuResult(id, result);
            }
            else {
                OnCompleted(id, new PaymentResponse() { Status = Status.Error, StatusMessage = "TERMINAL FINDES IKKE" });
            }
        }

        public void PrintCheck(Guid id, int printer, string[] lines) {
            OnNext(id, "PRINTER KVITTERING");
            // An empty print returns before any work is queued, so no PRINT OK or failure message
            // follows the PRINTER KVITTERING message.
            if (lines.Count() == 0) {
                LogManager.Log("Print is empty, abort print");
                return;
            }
            ThreadPool.QueueUserWorkItem((x) => {
                try {
                    var stopwatch = Stopwatch.StartNew();
                    var printLines = new List<string>();
                    foreach (var s in lines) {
                        // Bytes 0x18 and 0x01 in each line become spaces before printing.
                        printLines.Add(s.Replace('\x18', ' ').Replace('\x01', ' '));
                    }
                    LogManager.Log("Printing check");
                    // Only printer numbers above 1 are sent to the API client; lower numbers still
                    // report PRINT OK.
                    if (printer > 1) {
                        var status = apiClient.PrintCheck(printLines.ToArray(), printer);
                        LogManager.Log("Print status: {0}", status);
                    }
                    LogManager.Log("Print completed in {0} ms", stopwatch.ElapsedMilliseconds);
                    OnNext(id, "PRINT OK");
                }
                catch (Exception ex) { LogManager.Log(ex); OnNext(id, "KVITTERING IKKE UDSKREVET"); }
            });
        }

        public void PostTransactions(Guid id, int printer, int emp_num, int rvc, int chk_num, int chk_seq, int order_type,
           double tenderAmount, int tenderObjNum, int tenderAuth, double feeAmount, int feeObjNum, double gratuityAmount, int gratuityObjNum) {
            OnNext(id, "POSTERER TRANSAKTIONER");
            // Posting runs on the thread pool. Any exception from either post is logged and
            // reported as TRANSAKTIONER IKKE POSTERET.
            ThreadPool.QueueUserWorkItem((x) => {
                try {
                    double amountDue = 0;
                    var stopwatch = Stopwatch.StartNew();
                    // Nothing is posted unless printer is above 2, but the success message is
                    // still sent.
                    if (printer > 2) {
                        // The gratuity is posted first as its own posting with no tender amount,
                        // with Settings.ServiceTotal in the tender object position. amountDue is
                        // passed by reference to both posts.
                        if (gratuityAmount > 0) {
                            OnNext(id, "POSTERER DRIKKEPENGE");
                            apiClient.PostTransaction(emp_num, rvc, chk_num, chk_seq, order_type,
                                 0, Settings.Instance.ServiceTotal, 0, gratuityAmount, gratuityObjNum, ref amountDue);
                        }
                        if (tenderAmount > 0) {
                            OnNext(id, "POSTERER GEBYR OG BETALING");
                            var printLines = apiClient.PostTransaction(emp_num, rvc, chk_num, chk_seq, order_type,
                                tenderAmount, tenderObjNum, tenderAuth, feeAmount, feeObjNum, ref amountDue);
                            // OnDemandReceipt is a comma-separated list matched exactly against
                            // rvc: "1,5" matches rvc 5, while "1, 5" yields " 5", which does not
                            // match.
                            if (Settings.Instance.OnDemandReceipt.Split(',').Contains(rvc.ToString())) {
                                LogManager.Log("Customer receipt is on demand, so no printing");
                            } else {
                                // PrintCheck queues its own work item, so its PRINT OK may reach
                                // clients after TRANSAKTIONER POSTERET OK.
                                PrintCheck(id, printer, printLines);
                            }
                        }
                    }
                    LogManager.Log("Transactions posted in {0} ms", stopwatch.ElapsedMilliseconds);
                    OnNext(id, "TRANSAKTIONER POSTERET OK");
                }
                catch (Exception ex) { LogManager.Log(ex); OnNext(id, "TRANSAKTIONER IKKE POSTERET"); }
            });
        }

        public void SaveToken(Guid id, int printer, int emp_num, int rvc, int chk_num, int chk_seq, byte[] tokenData, string tokenId) {
            LogManager.Log("Saving token: " + tokenId);
            // Written to Token.tok in the current directory, replacing any earlier token. Only
            // tokenData is stored.
            File.WriteAllBytes("Token.tok", tokenData);
        }
    }
}
