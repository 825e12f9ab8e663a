/*
 * Talks to the payment service over a duplex WCF channel for one terminal and relays the service's
 * callbacks to subscribed observers. Each client carries its own Guid, sent with every request;
 * callbacks whose id matches it, or that carry Guid.Empty, reach all of its observers. Connect
 * builds or rebuilds the channel before each request, using named pipes for a local server on .NET
 * and net.tcp otherwise. Requests that expect a final result clear the stored response first, and
 * WaitForResponse polls until OnCompleted fills it.
 */
using System;
using System.Collections.Generic;
using TalbeDor._SheardObjects.Observer;
using TalbeDor.Session.PaymentServ;
using System.ServiceModel;
using System.Threading;
using System.Net.NetworkInformation;

using TalbeDor.Presentation.PaymentServ;
using TalbeDor.Business.PaymentConnection;
using TalbeDor.Session.PosConnect;
using TalbeDor.Business.ApiClient;
using TalbeDor.Business.Database;
using TalbeDor.Business.Loyality;
using TalbeDor._SharedObjects.Log;
using TalbeDor.Presentation.SimService;
using TalbeDor.Session.SimService;
using TalbeDor._SheardObjects.Settings;
using TalbeDor._SharedObjects.Settings;
using TalbeDor.Session.SpinConnect;
using TalbeDor.Presentation.SpinConnect;
using TalbeDor._SharedObjects.Database;

namespace TalbeDor._ServiceClient {
    public class PaymentServiceClient : IPaymentServiceCallback, IObservable, IDisposable {
        private string ip;
        /// <summary>
        /// Created once per client, so every request and callback of one client shares it.
        /// </summary>
        private Guid id;
        private List<IObserver> observers;
        private Presentation.PaymentServ.IPaymentServiceChannel proxy;
        private DuplexChannelFactory<IPaymentServiceChannel> factory;
        /// <summary>
        /// Reset to null before each request that has a result, and filled by OnCompleted.
        /// </summary>
        private _SharedObjects.Payment.PaymentResponse response;
        private int terminalNumber;

        #region IObservable
        /// <summary>
        /// Guid.Empty is accepted as well as this client's id, so a callback carrying it reaches
        /// the observers of every client.
        /// </summary>
        public void OnNext(Guid id, string value) {
            foreach (var observer in observers) {
                if (this.id == id || id == Guid.Empty) {
                    observer.OnNext(value);
                }
            }
        }

        public void OnProgress(Guid id) {
            foreach (var observer in observers) {
                if (this.id == id || id == Guid.Empty) {
                    observer.OnProgress();
                }
            }
        }

        public void OnMenu(Guid id, string[] content, string[] options) {
            foreach (var observer in observers) {
                if (this.id == id || id == Guid.Empty) {
                    observer.OnMenu(content, options);
                }
            }
        }

        public void OnPrint(Guid id, string[] lines) {
            foreach (var observer in observers) {
                if (this.id == id || id == Guid.Empty) {                    
                    observer.OnPrint(lines);
                }
            }
        }
        
        /// <summary>
        /// The response is stored before the observers run, so an observer that calls
        /// WaitForResponse from OnCompleted gets it at once.
        /// </summary>
        public void OnCompleted(Guid id, _SharedObjects.Payment.PaymentResponse response) {
            // Stored whether or not an observer is subscribed: WaitForResponse waits for it.
            if (this.id == id || id == Guid.Empty) {
                this.response = response;
            }
            foreach (var observer in observers) {
                if (this.id == id || id == Guid.Empty) {
                    observer.OnCompleted(response);
                }
            }
        }        

        /// <summary>
        /// Null is ignored; the same observer added twice is notified twice.
        /// </summary>
        public void Subscribe(IObserver observer) {
            if (observer != null)
                observers.Add(observer);
        }

        public void Unsubscribe(IObserver observer) {
            if (observer != null)
                observers.Remove(observer);
        }
        #endregion

        #region External interface
        /// <summary>
        /// No connection is made here; the first request opens it.
        /// </summary>
        public PaymentServiceClient(int terminalNumber, string ip) {
            this.terminalNumber = terminalNumber;
            this.ip = ip;
            id = Guid.NewGuid();
            observers = new List<IObserver>();
        }        

        /// <summary>
        /// An open channel is reused; one in any other state is discarded with its factory and
        /// replaced, so a faulted connection is rebuilt on the next request.
        /// </summary>
        private void Connect() {
            //Reconnect if neccesarry
            if (proxy != null && proxy.State != CommunicationState.Opened) {
                // The faulted or closed channel and its factory are released before new ones are made.
                proxy.Abort();
                factory.Abort();
                proxy = null;
            }            

            if (proxy == null) {
                // Mono has no duplex over named pipes, so there the local server is reached on net.tcp too.
                if ((ip.Equals("127.0.0.1") || ip.Equals("localhost")) && Type.GetType("Mono.Runtime") == null) {
                    //Localserver
                    // The binding goes to the constructor: Mono's factory has no Endpoint before that.
                    factory = new DuplexChannelFactory<IPaymentServiceChannel>(this, new NetNamedPipeBinding(NetNamedPipeSecurityMode.None));
                    proxy = factory.CreateChannel(new EndpointAddress("net.pipe://127.0.0.1/PaymentService"));
                }
                else {
                    //Remoteserver
                    factory = new DuplexChannelFactory<IPaymentServiceChannel>(this, new NetTcpBinding(SecurityMode.None));
                    // No port is named, so the net.tcp default is used, as on the host; an ip
                    // given as host:port would carry its own port into the address.
                    proxy = factory.CreateChannel(new EndpointAddress("net.tcp://" + ip + "/PaymentService"));
                }
                // Called on every newly built channel, including after a reconnect, and never on a
                // reused one.
                proxy.Subscribe();
            }
        }

        private void Disconnect() {
            if (proxy != null) {
                proxy.Unsubscribe();
                proxy.Close();
            }
        }

        /// <summary>
        /// Polls every 50 ms with no time limit, so it waits for as long as no response for this
        /// client arrives.
        /// </summary>
        public _SharedObjects.Payment.PaymentResponse WaitForResponse() {
            while (response == null) {
                Thread.Sleep(50);
            }
            return response;
        }

        public void Administration(_SharedObjects.Payment.AdministrationType operation) {
            Connect();
            // Cleared before the call so WaitForResponse cannot return the previous request's
            // result.
            response = null;
            proxy.Administration(id, terminalNumber, operation);
        }

        public void Transaction(Double amount, int offlineAuth, _SharedObjects.Payment.TransactionType type, _SharedObjects.Payment.MerchantInitiative initiative) {
            Connect();
            response = null;
            proxy.Transaction(id, terminalNumber, type, initiative, amount, offlineAuth);
        }

        public void AbortOperation() {
            Connect();
            response = null;
            proxy.AbortOperation(id, terminalNumber);
        }

        public void SetMenuResult(int result) {
            Connect();
            response = null;
            proxy.SetMenuResult(id, terminalNumber, result);
        }

        /// <summary>
        /// Print, PostTransactions and SaveToken leave the stored response untouched and send no
        /// terminal number, only the id and the printer.
        /// </summary>
        public void Print(int printer, string[] lines) {
            Connect();
            proxy.PrintCheck(id, printer, lines);
        }

        public void PostTransactions(int printer, int emp_num, int rvc, int chk_num, int chk_seq, int order_type, double tenderAmount, int tenderObjNum, int tenderAuth, double feeAmount, int feeObjNum, double gratuityAmount, int gratuityObjNum) {
            Connect();
            proxy.PostTransactions(id, printer, emp_num, rvc, chk_num, chk_seq, order_type, tenderAmount, tenderObjNum, tenderAuth, feeAmount, feeObjNum, gratuityAmount, gratuityObjNum);
        }

        public void SaveToken(int printer, int emp_num, int rvc, int chk_num, int chk_seq, byte[] tokenData, string tokenId) {
            Connect();
            proxy.SaveToken(id, printer, emp_num, rvc, chk_num, chk_seq, tokenData, tokenId);
        }

        #endregion
        /// <summary>
        /// Only the channel is closed; the factory is left as it is. Every exception is logged and
        /// not rethrown, so disposing does not fail the caller.
        /// </summary>
        public void Dispose() {
            try {
                // Mono's duplex channel closes its connection at once but never ends its wait for its
                // receive loop: Close would wait its whole timeout (1 minute) and throw, so there the wait is cut short.
                if (Type.GetType("Mono.Runtime") != null) {
                    try { proxy.Close(TimeSpan.FromMilliseconds(100)); } catch (TimeoutException) { }
                    return;
                }
                proxy.Close();
                proxy.Dispose();
            } catch (Exception e) {
                LogManager.Log(e);
            }            
        }
    }
}
