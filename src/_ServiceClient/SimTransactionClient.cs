/*
 * Adapts one workstation's SIM payment requests to a PaymentServiceClient, for the service
 * terminal that Settings maps the workstation and terminal to. Commands go out through Call. The
 * client's observer callbacks arrive on other threads and write into the shared response under its
 * lock, each one raising updatedInformation. The reading side polls GotUpdatedInformation, copies
 * response under the same lock and then calls UpdatedInformationRead. A failed command becomes an
 * error response by the same route, so the reader needs no separate error path.
 */
namespace TalbeDor._ServiceClient
{
    #region Using directives

    using System;
    using System.Linq;
    using TalbeDor._SheardObjects.Observer;
    using TalbeDor._SheardObjects.Settings;
    using TalbeDor._SharedObjects.Log;
    using TalbeDor._SharedObjects.Payment;
    using TalbeDor.Session.SimService;

    #endregion

    /// <summary>
    /// One SIM request's link to the payment service. The service's callbacks are gathered in
    /// response, which SimService reads under lock (response) whenever the information is updated.
    /// </summary>
    public class SimTransactionClient : IObserver, IDisposable
    {
        #region Fields

        /// <summary>
        /// Status stays InterfaceBusy until OnCompleted or a failed call changes it; OnNext, OnMenu
        /// and OnPrint leave it alone.
        /// </summary>
        public SimPaymentResponse response;
        private PaymentServiceClient client;
        /// <summary>
        /// Volatile because GotUpdatedInformation reads it without taking the lock the writers
        /// hold.
        /// </summary>
        private volatile bool updatedInformation;

        #endregion

        public int CurrentCheckNumber { get; private set; }
        public double CurrentAmount { get; private set; }

        public SimTransactionClient(int workstationNumber, int terminalNumber)
        {
            var index = Settings.GetPaymentServiceTerminalIndex(workstationNumber, terminalNumber);
            LogManager.Log("Creating SimTransactionClient: Workstation {0}, terminal {1}, service terminal {2}", workstationNumber, terminalNumber, index);
            response = new SimPaymentResponse { Status = Status.InterfaceBusy };
            client = new PaymentServiceClient(index, Settings.Instance.ServerAddress);
            // Subscribing in the constructor, before any command can be sent, ensures no callback
            // for this client's requests is missed.
            client.Subscribe(this);
        }

        #region External interface

        public void Administration(AdministrationType type)
        {
            LogManager.Log("Administration: {0}", type);
            Call(() => client.Administration(type));
        }

        public void Transaction(TransactionType type, MerchantInitiative initiative, int checkNumber, double totalDue, double amount, int offlineAuth)
        {
            LogManager.Log("Transaction: {0}, {1}, check {2}, total due {3}, amount {4}", type, initiative, checkNumber, totalDue, amount);
            // Stored before the call, so they hold this request's values even when Call turns the
            // request into an error.
            CurrentCheckNumber = checkNumber;
            CurrentAmount = amount;
            Call(() => client.Transaction(amount, offlineAuth, type, initiative));
        }

        public void AbortOperation()
        {
            LogManager.Log("AbortOperation");
            Call(() => client.AbortOperation());
        }

        public void SetMenuResult(int result)
        {
            LogManager.Log("SetMenuResult: {0}", result);
            Call(() => client.SetMenuResult(result));
        }

        public bool GotUpdatedInformation()
        {
            return updatedInformation;
        }

        public void UpdatedInformationRead()
        {
            // Clears the flag after the reader has copied response; the next callback sets it
            // again.
            updatedInformation = false;
        }

        /// <summary>
        /// Runs on SimService's threads: a service that cannot be reached ends the request with an
        /// error instead of an exception escaping the thread.
        /// </summary>
        private void Call(Action call)
        {
            try
            {
                call();
            }
            catch (Exception e)
            {
                LogManager.Log(e);
                lock (response)
                {
                    // Only Status and StatusMessage change, so fields left by earlier callbacks
                    // remain for the reader.
                    response.Status = Status.Error;
                    response.StatusMessage = "INGEN FORBINDELSE TIL SERVICE";
                    updatedInformation = true;
                }
            }
        }

        #endregion

        #region IObserver

        public void OnNext(string value)
        {
            lock (response)
            {
                // A progress text replaces the previous message but leaves Status as it was.
                response.StatusMessage = value;
                updatedInformation = true;
            }
        }

        /// <summary>
        /// Progress carries no data, so it neither changes response nor raises the flag.
        /// </summary>
        public void OnProgress()
        {
        }

        public void OnMenu(string[] content, string[] options)
        {
            lock (response)
            {
                // Content lines are joined with spaces, e.g. {"A", "B"} gives "A B". Only the
                // first two options are kept, and fewer than two throws IndexOutOfRangeException
                // in this callback.
                response.MenuQuestion = string.Join(" ", content);
                response.MenuAnswer1 = options[0];
                response.MenuAnswer2 = options[1];
                updatedInformation = true;
            }
        }

        public void OnPrint(string[] lines)
        {
            lock (response)
            {
                // A new array, since SimService's copy shares the old one.
                response.Print = response.Print.Concat(new[] { lines }).ToArray();
                updatedInformation = true;
            }
        }

        public void OnCompleted(PaymentResponse paymentResponse)
        {
            lock (response)
            {
                // Copies the result fields one by one and keeps Print and the menu fields, so
                // receipts already gathered stay with the final answer.
                response.Status = paymentResponse.Status;
                response.StatusMessage = paymentResponse.StatusMessage;
                response.TenderAmount = paymentResponse.TenderAmount;
                response.TenderObjNum = paymentResponse.TenderObjNum;
                response.TenderAuth = paymentResponse.TenderAuth;
                response.Pan = paymentResponse.Pan;
                response.FeeAmount = paymentResponse.FeeAmount;
                response.FeeObjNum = paymentResponse.FeeObjNum;
                response.GratuityAmount = paymentResponse.GratuityAmount;
                response.GratuityObjNum = paymentResponse.GratuityObjNum;
                response.DiscountAmountProcent = paymentResponse.DiscountAmountProcent;
                response.DiscountObjNum = paymentResponse.DiscountObjNum;
                updatedInformation = true;
            }
        }

        #endregion

        public void Dispose()
        {
            // Disposing the client is the only cleanup; response stays readable afterwards.
            client.Dispose();
        }
    }
}
