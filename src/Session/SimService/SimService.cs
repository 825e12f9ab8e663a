/*
 * Handles one incoming framed payment message and returns the framed reply. Long-running terminal
 * operations stay alive across calls in a static dictionary keyed by request identifier. Pings are
 * echoed back. Transaction and administration requests start a client on its own thread, menu
 * results go to the running client, and status requests only poll. Each of these paths then waits
 * in GetSimPaymentResponse, which removes finished operations. Any exception is logged and the
 * received bytes are returned.
 */
using TalbeDor._SharedObjects.Log;
using TalbeDor._SharedObjects.Payment;
using TalbeDor._SheardObjects.Settings;
using System;
using System.Collections.Generic;
using System.Threading;

namespace TalbeDor.Session.SimService
{
    public class SimService : ISimService
    {
        /// <summary>
        /// Holds one client per request identifier across calls. Every access holds its lock.
        /// </summary>
        static IDictionary<string, _ServiceClient.SimTransactionClient> ongoingTransactions =
            new Dictionary<string, _ServiceClient.SimTransactionClient>();

        /// <summary>
        /// A repeated transaction or administration request with the same check number and amount
        /// counts as polling the running operation; a differing one aborts it and a new one starts.
        /// Example: a client running check 12 for 50.00 that receives check 12 for 50.00 only
        /// reports progress, while check 13 aborts it.
        /// </summary>
        public byte[] ProcessMessage(byte[] bytes)
        {
            try
            {
                var islRequest = new IslMessage(bytes);
                LogManager.Log("Received IslMessage: {0}", islRequest);
                
                if (islRequest.IsPing)
                {
                    // Pings are returned byte for byte, before any payment request is built from
                    // them.
                    return bytes;
                }

                var request = new SimPaymentRequest(islRequest);
                SimPaymentResponse response = null;

                // Check if we have an active transaction
                _ServiceClient.SimTransactionClient transactionClient;
                lock (ongoingTransactions)
                {
                    ongoingTransactions.TryGetValue(request.Identifier, out transactionClient);
                }
                // Only transaction and administration requests are compared with the running
                // client. Menu results and status requests go straight to their branches below.
                if (transactionClient != null && (request.Operation == Operation.Transaction || request.Operation == Operation.Administration))
                {
                    if (request.CheckNumber == transactionClient.CurrentCheckNumber && request.Amount == transactionClient.CurrentAmount)
                    {
                        response = GetSimPaymentResponse(request.Identifier);
                    }
                    else
                    {
                        // The stale operation is aborted and its entry dropped, so the branches
                        // below can register a new client under the same identifier without
                        // Dictionary.Add throwing on a duplicate key.
                        transactionClient.AbortOperation();
                        lock (ongoingTransactions)
                        {
                            if (ongoingTransactions.ContainsKey(request.Identifier))
                            {
                                ongoingTransactions.Remove(request.Identifier);
                            }
                        }
                    }
                }

                // A null response means no matching operation was running. The new client is
                // registered before its thread starts so the poll right after it can find it.
                if (request.Operation == Operation.Administration && response == null)
                {
                    var client = new _ServiceClient.SimTransactionClient(request.WorkstationNumber, request.TerminalNumber);
                    lock (ongoingTransactions)
                    {
                        ongoingTransactions.Add(request.Identifier, client);
                    }
                    // Runs on its own thread so this call can return progress while the terminal
                    // operation continues. Later requests with the same identifier find the client
                    // in the dictionary.
                    new Thread(() => client.Administration(request.AdministrationType)).Start();
                    response = GetSimPaymentResponse(request.Identifier);
                }
                else if (request.Operation == Operation.Transaction && response == null)
                {
                    var client = new _ServiceClient.SimTransactionClient(request.WorkstationNumber, request.TerminalNumber);
                    lock (ongoingTransactions)
                    {
                        ongoingTransactions.Add(request.Identifier, client);
                    }
                    new Thread(() => client.Transaction(
                        request.TransactionType, 
                        request.MerchantInitiative, 
                        request.CheckNumber, 
                        request.TotalDue, 
                        request.Amount, 
                        request.OfflineAuth)).Start();

                    response = GetSimPaymentResponse(request.Identifier);
                }
                else if (request.Operation == Operation.MenuResult)
                {
                    // A menu answer for an identifier with no registered client is dropped, and
                    // the poll below then reports that no transaction was found.
                    lock (ongoingTransactions)
                    {
                        if (ongoingTransactions.ContainsKey(request.Identifier))
                        {
                            ongoingTransactions[request.Identifier].SetMenuResult(request.MenuResult);
                        }
                    }
                    response = GetSimPaymentResponse(request.Identifier);
                }
                else if (request.Operation == Operation.StatusRequest)
                {
                    response = GetSimPaymentResponse(request.Identifier);
                }

                // If no branch set a response, this call throws and the catch block returns the
                // received bytes.
                islRequest = response.GetIslMessage(islRequest);
                LogManager.Log("Sending IslMessage: {0}", islRequest);
                return islRequest.GetMessage();

            }
            catch (Exception e)
            {
                LogManager.Log(e);
                return bytes;
            }
        }

        /// <summary>
        /// Polls every 50 ms until the client reports updated information or the deadline passes,
        /// then returns a copy of the client's response. Example: with InterfaceTimeout 30, waiting
        /// stops after 25 seconds and the current state is returned anyway.
        /// </summary>
        public SimPaymentResponse GetSimPaymentResponse(string identifier)
        {
            _ServiceClient.SimTransactionClient transactionClient = null;
            SimPaymentResponse response = null;
            lock (ongoingTransactions)
            {
                if (ongoingTransactions.ContainsKey(identifier))
                {
                    transactionClient = ongoingTransactions[identifier];
                }
            }

            if (transactionClient != null)
            {

                var start = DateTime.Now;
                var timeout = false;
                while (response == null)
                {
                    if (timeout || transactionClient.GotUpdatedInformation())
                    {
                        LogManager.Log(identifier + " : Returning info to OPS");
                        // The copy and reset happen under the response's lock, so print lines and
                        // a menu question taken here are cleared and not returned again by the
                        // next poll.
                        lock (transactionClient.response)
                        {
                            response = (SimPaymentResponse)transactionClient.response.Clone();
                            transactionClient.response.Print = new string[][] { };
                            transactionClient.response.MenuQuestion = string.Empty;
                            transactionClient.UpdatedInformationRead();
                            // InterfaceBusy means the operation is still running, so the client
                            // stays registered for later polls. Any other status ends it: the
                            // client is disposed and its entry removed.
                            if (response.Status != Status.InterfaceBusy)
                            {
                                transactionClient.Dispose();
                                lock (ongoingTransactions)
                                {
                                    if (ongoingTransactions.ContainsKey(identifier))
                                    {
                                        ongoingTransactions.Remove(identifier);
                                    }
                                }
                            }
                        }

                    }
                    else
                    {
                        // Five seconds are held back from the configured timeout. With a setting
                        // of 5 or less, the deadline is at or before the start, so the wait ends
                        // almost at once.
                        if (DateTime.Now > start.AddSeconds(Settings.Instance.InterfaceTimeout - 5))
                        {
                            timeout = true;
                            LogManager.Log(identifier + " : Interface timeout ({0} sec) exceeded", Settings.Instance.InterfaceTimeout - 5);
                        }
                        else
                        {
                            Thread.Sleep(50);
                        }
                    }

                }
            }
            else
            {
                // With no registered client there is nothing to wait for, so an error response is
                // built straight away.
                LogManager.Log("Could not find ongoing transaction");
                response = new SimPaymentResponse();
                response.Status = Status.Error;
                response.StatusMessage = "IGANGVÆRENDE TRANSAKTION IKKE FUNDET";
            }
            return response;
        }
    }
}
