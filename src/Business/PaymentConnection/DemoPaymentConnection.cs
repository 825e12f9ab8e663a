/*
 * Simulates a payment terminal: Transaction checks and sets a busy flag under a lock, then a
 * background thread sends timed status texts, an optional signature menu and receipt lines to
 * subscribed observers and ends with a PaymentResponse through OnCompleted. SetMenuResult and
 * AbortOperation reach that thread only through the menuResult and cancel fields, which it polls.
 * The amount picks the outcome: 13 ends with Status.Error, 10 is approved without fee or gratuity,
 * any other amount adds a fixed fee and gratuity. Tender, fee and gratuity object numbers come
 * from Settings.Instance.
 */
using TalbeDor._SharedObjects.Log;

namespace TalbeDor.Business.PaymentConnection
{
	using TalbeDor._SharedObjects.Payment;
	using TalbeDor._SheardObjects.Observer;
	using TalbeDor._SheardObjects.Settings;
	using System;
	using System.Collections.Generic;
	using System.Threading;

	public class DemoPaymentConnection : IPaymentConnection, IObservableGuid
	{
		/// <summary>
		/// Observers to notify; Subscribe keeps each one at most once.
		/// </summary>
		private List<IObserverGuid> observers;
		/// <summary>
		/// True while a worker thread runs; set under the lock in Transaction and cleared by the
		/// worker at each exit.
		/// </summary>
		private bool operationInProgress;
        private object operationInProgressLock;
		/// <summary>
		/// Replaced with a new response at the start of each worker thread.
		/// </summary>
		private PaymentResponse response;
		/// <summary>
		/// Set by AbortOperation and reset to false when a worker thread starts.
		/// </summary>
		private bool cancel;
		/// <summary>
		/// -1 means the menu is still waiting; SetMenuResult stores the chosen option index.
		/// </summary>
		private int menuResult;

		public DemoPaymentConnection()
		{
			this.observers = new List<IObserverGuid>();
			this.operationInProgress = false;
            this.operationInProgressLock = new object();
		}
		
		/// <summary>
		/// Reports the error at once on the calling thread, without touching the busy flag.
		/// </summary>
		public void Administration(Guid id, AdministrationType administrationType)
		{
			CallOnCompleted(id, new PaymentResponse() { Status = Status.Error, StatusMessage = "NOT SUPPORTED IN DEMO" });
		}

		public void Transaction(Guid id, TransactionType type, MerchantInitiative initiative, double amount, int offlineAuth)
		{
            // The check and the set happen under one lock, so of two concurrent calls only one
            // starts; the other gets an error completion and returns.
            lock(operationInProgressLock)
            {
			    if (operationInProgress)
			    {
				    CallOnCompleted(id, new PaymentResponse() { Status = Status.Error, StatusMessage = "TERMINAL ER OPTAGET" });
				    return;
			    }

			    CallOnNext(id, "STARTER TRANSAKTION");
			    operationInProgress = true;
            }

			// Transaction returns immediately; every later result reaches observers from this
			// thread.
			new Thread(() =>
			{
                response = new PaymentResponse();
                this.cancel = false;

                // A cancellation completes after 1.5 seconds and skips the card steps, the menu
                // and the tender, fee and gratuity mapping.
                if (type == TransactionType.Cancellation)
                {
                    LogManager.Log("Cancelling last transaction");
                    Thread.Sleep(1500);
                    response.Status = Status.Completed;
                    response.StatusMessage = "CANCELLATION COMPLETE";
                    CallOnCompleted(id, response);

                    operationInProgress = false;
                    return;
                }

				CallOnNext(id, "INDSÆT KORT");
				Thread.Sleep(1000);
				CallOnNext(id, "VALIDERER KORT");
				Thread.Sleep(1000);
				CallOnNext(id, "AFVENTER PIN/BELØB");
				Thread.Sleep(2000);
				CallOnNext(id, "ARBEJDER (VENT)");
				Thread.Sleep(1000);


                if (initiative == MerchantInitiative.ForcedSignature)
                {
                    CallOnNext(id, "KONTROLLER SIGNATUR");
                    CallOnPrint(id, new string[]{
                        "CC RECEIPT LINE ...... 0",
                        "CC RECEIPT LINE ...... 1",
                        "                        ",
                        "CC RECEIPT LINE ...... 2",
                        "CC RECEIPT LINE ...... 3",
                        "CC RECEIPT LINE ...... 4",
                        "CC RECEIPT LINE ...... 5",
                        "CC RECEIPT LINE ...... 6",
                        "                        ",
                        "CC RECEIPT LINE ...... 7",
                        "CC RECEIPT LINE ...... 8",
                        "CC RECEIPT LINE ...... 9",
                        "                        ",
                        "                        ",
                        "                        ",
                        "                        ",
                        "------------------------",
                        "CC RECEIPT LINE ...... 7",
                        "CC RECEIPT LINE ...... 8",
                        "CC RECEIPT LINE ...... 9"});
                    // Reset before raising the menu so a value left from an earlier transaction
                    // does not end the wait at once.
                    menuResult = -1;
                    CallOnMenu(id, new string[] { "KONTROLLER SIGNATUR" }, new string[] { "OK", "ANNULLER" });

                    // Polls every 100 ms until SetMenuResult stores an index or AbortOperation
                    // sets cancel.
                    while (menuResult == -1 && !cancel)
                    {
                        Thread.Sleep(100);
                    }

                    // Index 1, the second option, ends the transaction with an error; 0 or any
                    // other index continues.
                    if (menuResult == 1)
                    {
                        CallOnCompleted(id, new PaymentResponse() { Status = Status.Error, StatusMessage = "TRANSAKTION AFBRUDT" });
                        operationInProgress = false;
                        return;
                    }
                }

                // AbortOperation ends the transaction before the terminal's answer, also while a menu waits.
                if (cancel)
                {
                    CallOnCompleted(id, new PaymentResponse() { Status = Status.Error, StatusMessage = "TRANSAKTION AFBRUDT" });
                    operationInProgress = false;
                    return;
                }

                if (amount != 13)
                {
                    CallOnNext(id, "GODKENDT");
				    Thread.Sleep(500);
				    CallOnNext(id, "KVITTERING UDSKRIVES");
				    CallOnPrint(id, new string[]{
					    "CC RECEIPT LINE ...... 0",
					    "CC RECEIPT LINE ...... 1",
					    "                        ",
					    "CC RECEIPT LINE ...... 2",
					    "CC RECEIPT LINE ...... 3",
					    "CC RECEIPT LINE ...... 4",
					    "CC RECEIPT LINE ...... 5",
					    "CC RECEIPT LINE ...... 6",
					    "                        ",
					    "CC RECEIPT LINE ...... 7",
					    "CC RECEIPT LINE ...... 8",
					    "CC RECEIPT LINE ...... 9"});

                    // Example: amount 50 gives fee 1.25 and gratuity 2.00, so TenderAmount becomes
                    // 53.25; amount 10 skips this step and keeps the new response's fee and
                    // gratuity.
                    if (amount != 10)
                    {
                        response.FeeAmount = 1.25;
                        response.GratuityAmount = 2.00;
                    }

				    response.Status = Status.Completed;
				    response.StatusMessage = "TRANSAKTION GENNEMFØRT";
				    response.IssuerId = 1;
				    response.TenderAmount = amount + response.FeeAmount + response.GratuityAmount;
				    response.TenderAuth = 123456;
				    response.Pan = 4567;
                }
                else
                {
                    CallOnNext(id, "AFVIST");
                    Thread.Sleep(500);
                    CallOnPrint(id, new string[]{
					    "CC RECEIPT LINE ...... 0",
					    "CC RECEIPT LINE ...... 1",
					    "                        ",
					    "CC RECEIPT LINE ...... 2",
					    "CC RECEIPT LINE ...... 3",
					    "CC RECEIPT LINE ...... 4",
					    "CC RECEIPT LINE ...... 5",
					    "CC RECEIPT LINE ...... 6",
					    "                        ",
					    "CC RECEIPT LINE ...... 7",
					    "CC RECEIPT LINE ...... 8",
					    "CC RECEIPT LINE ...... 9"});
                    response.Status = Status.Error;
                    response.StatusMessage = "RING TIL BANK";
                }
				
                // Token authorisations report no tender amount, so no TenderObjNum is assigned
                // below, while a positive fee or gratuity is still mapped.
                if (type == TransactionType.TokenOrigAuth || type == TransactionType.TokenReversalAuth || type == TransactionType.Cancellation)
                {
                    response.TenderAmount = 0;
                }
                
				if(response.TenderAmount > 0)
				{
                    // The simulated issuer 1 is looked up in the settings map; without an entry
                    // the default tender media is used.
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
				
				if(response.FeeAmount > 0)
				{
                    LogManager.Log("Adding fee service charge to payment response");
                    response.FeeObjNum = Settings.Instance.Fee;
				}
				
				if(response.GratuityAmount > 0)
				{
                    LogManager.Log("Adding gratuity service charge to payment response");
                    response.GratuityObjNum = Settings.Instance.Gratuity;
				}
				
				CallOnCompleted(id, response);
				operationInProgress = false;
			})
			{ Name = "Transaction" }.Start();
		}

        /// <summary>
        /// The id is not checked; the value is read by the polling loop of the running transaction.
        /// </summary>
        public void SetMenuResult(Guid id, int menuResult)
        {
            this.menuResult = menuResult;
        }

		/// <summary>
		/// Sets the flag the transaction thread reads before the approval and while it waits for a menu result.
		/// </summary>
		public void AbortOperation(Guid id)
		{
			cancel = true;
		}

		public void Subscribe(IObserverGuid observer)
		{
			if (!observers.Contains(observer))
			{
				observers.Add(observer);
			}
		}

		public void Unsubscribe(IObserverGuid observer)
		{
			if (observers.Contains(observer))
			{
				observers.Remove(observer);
			}
		}

		/// <summary>
		/// Iterates over a copy, so an observer may subscribe or unsubscribe inside its callback
		/// without breaking the loop.
		/// </summary>
		private void CallOnNext(Guid id, string value)
		{
			foreach (IObserverGuid o in observers.ToArray())
			{
				o.OnNext(id, value);
			}
		}

        private void CallOnMenu(Guid id, string[] content, string[] options)
        {
            foreach (IObserverGuid o in observers.ToArray())
            {
                o.OnMenu(id, content, options);
            }
        }

		private void CallOnPrint(Guid id, string[] lines)
		{
			foreach (IObserverGuid o in observers.ToArray())
			{
				o.OnPrint(id, lines);
			}
		}

		private void CallOnCompleted(Guid id, PaymentResponse response)
		{
			foreach (IObserverGuid o in observers.ToArray())
			{
				o.OnCompleted(id, response);
			}
		}
	}
}
