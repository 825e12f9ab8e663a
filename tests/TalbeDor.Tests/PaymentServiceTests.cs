/*
 * Integration tests that run the TalbeDor windows service as a separate process and drive it over
 * its network endpoints with PaymentServiceClient. ServicesFixture starts the process once for the
 * "services" collection and waits for its ports, so the tests share one running service and run
 * one after another. Each test subscribes a Recorder, which turns every callback into a string in
 * arrival order and keeps the final PaymentResponse. The assertions wait on it with timeouts,
 * since callbacks come on other threads. Terminal 0 is the configured demo terminal; terminal 1
 * does not exist.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Threading.Tasks;
using TalbeDor._ServiceClient;
using TalbeDor._SharedObjects.Payment;
using TalbeDor._SheardObjects.Observer;
using TalbeDor.Presentation.PaymentServ;
using Xunit;

namespace TalbeDor.Tests
{
    /// <summary>`TalbeDor.exe WindowsService` (XML-configured: demo terminal 0, COM API client) for the classes that talk to it.</summary>
    public sealed class ServicesFixture : IDisposable
    {
        private readonly Process process;

        public ServicesFixture()
        {
            // The logs are removed before the start so they hold only this run's entries;
            // File.Delete does nothing for a file that is not there.
            foreach (var log in new[] { "TalbeDor_WindowsService.log", "TalbeDor_SimMessages.log" })
                File.Delete(Path.Combine(Run.Bin, log));
            process = Run.Start("WindowsService");
            Run.Drain(process);
            // All three ports must listen before any test runs. On a timeout the process is
            // stopped here, because a constructor that throws leaves no fixture for xunit to
            // dispose.
            foreach (var port in new[] { 808, 5010, 5011 })
                if (!Run.WaitForPort(port)) { Dispose(); throw new InvalidOperationException("port " + port + " does not listen"); }
        }

        public void Dispose() { Run.Stop(process); }
    }

    /// <summary>
    /// Test classes marked [Collection("services")] share the one ServicesFixture and do not run in
    /// parallel with each other.
    /// </summary>
    [CollectionDefinition("services")]
    public class ServicesCollection : ICollectionFixture<ServicesFixture> { }

    /// <summary>What a PaymentServiceClient's observer receives, one entry per callback.</summary>
    public class Recorder : IObserver
    {
        /// <summary>
        /// Locked on every use, because callbacks arrive on the client's threads while the test
        /// thread reads.
        /// </summary>
        public readonly List<string> Events = new List<string>();
        /// <summary>
        /// Set by OnCompleted and polled by Completed and the tests; null means no completion yet.
        /// </summary>
        public PaymentResponse Response;

        private void Add(string e) { lock (Events) Events.Add(e); }
        public void OnNext(string value) { Add(value); }
        /// <summary>
        /// Progress is not recorded, so the expected event lists contain no progress entries.
        /// </summary>
        public void OnProgress() { }
        public void OnMenu(string[] content, string[] options) { Add("menu " + string.Join("|", content) + ": " + string.Join("|", options)); }
        /// <summary>
        /// Only the line count is kept, e.g. a 12-line receipt records "print 12".
        /// </summary>
        public void OnPrint(string[] lines) { Add("print " + lines.Length); }
        public void OnCompleted(PaymentResponse response) { Response = response; Add("completed " + response.StatusMessage); }

        /// <summary>
        /// Clears both so that a following wait sees only the next request's callbacks, not an
        /// earlier completion.
        /// </summary>
        public void Reset() { lock (Events) Events.Clear(); Response = null; }
        public bool Has(string e) { lock (Events) return Events.Contains(e); }
        public bool Saw(string e) { return Run.WaitFor(() => Has(e), 20); }

        public PaymentResponse Completed()
        {
            // The failure message lists the events seen, so a timeout shows how far the request
            // got.
            Assert.True(Run.WaitFor(() => Response != null, 20), "no OnCompleted: " + string.Join(", ", Events));
            return Response;
        }
    }

    [Collection("services")]
    public class PaymentServiceTests
    {
        private static Recorder Connect(int terminal, out PaymentServiceClient client)
        {
            client = new PaymentServiceClient(terminal, "127.0.0.1");
            var recorder = new Recorder();
            // Subscribing before the first call keeps the earliest callbacks in the record.
            client.Subscribe(recorder);
            return recorder;
        }

        [Fact]
        public void DemoTransactionIsApprovedWithFeeGratuityAndTheConfiguredObjectNumbers()
        {
            PaymentServiceClient client;
            var recorder = Connect(0, out client);
            using (client)
            {
                client.Transaction(20, 0, TransactionType.Purchase, MerchantInitiative.Online);
                var r = recorder.Completed();
                // TenderAmount is the 20 asked for plus the fee and the gratuity: 20 + 1.25 + 2.0
                // = 23.25. Fee object 2, gratuity object 1 and tender object 19 come from the
                // configuration.
                Assert.Equal(new object[] { Status.Completed, "TRANSAKTION GENNEMFØRT", 23.25, 19, 1.25, 2, 2.0, 1, 123456 },
                    new object[] { r.Status, r.StatusMessage, r.TenderAmount, r.TenderObjNum, r.FeeAmount, r.FeeObjNum, r.GratuityAmount, r.GratuityObjNum, r.TenderAuth });
                // The whole sequence is compared, so any extra or reordered OnNext text fails the
                // test; the receipt arrives as one 12-line print just before completion.
                Assert.Equal(new[] { "PURCHASE, ONLINE, 0", "STARTER TRANSAKTION", "INDSÆT KORT", "VALIDERER KORT", "AFVENTER PIN/BELØB",
                    "ARBEJDER (VENT)", "GODKENDT", "KVITTERING UDSKRIVES", "print 12", "completed TRANSAKTION GENNEMFØRT" }, recorder.Events);
            }
        }

        [Fact]
        public void DeclinedAmountAndSignatureMenuAnsweredThroughSetMenuResult()
        {
            PaymentServiceClient client;
            var recorder = Connect(0, out client);
            using (client)
            {
                client.Transaction(13, 0, TransactionType.Purchase, MerchantInitiative.Online);
                var r = recorder.Completed();
                // The request for 13 ends with Status.Error and no tender amount.
                Assert.Equal(new object[] { Status.Error, "RING TIL BANK", 0.0 }, new object[] { r.Status, r.StatusMessage, r.TenderAmount });

                recorder.Reset();
                client.Transaction(10, 0, TransactionType.Purchase, MerchantInitiative.ForcedSignature);
                Assert.True(recorder.Saw("menu KONTROLLER SIGNATUR: OK|ANNULLER"));
                // The transaction is still open while the menu waits for an answer.
                Assert.Null(recorder.Response);
                // Option 0 completes the transaction for the 10 asked, with no fee object (0).
                client.SetMenuResult(0);
                r = recorder.Completed();
                Assert.Equal(new object[] { Status.Completed, 10.0, 0 }, new object[] { r.Status, r.TenderAmount, r.FeeObjNum });

                // The other option cancels.
                recorder.Reset();
                client.Transaction(10, 0, TransactionType.Purchase, MerchantInitiative.ForcedSignature);
                Assert.True(recorder.Saw("menu KONTROLLER SIGNATUR: OK|ANNULLER"));
                client.SetMenuResult(1);
                Assert.Equal("TRANSAKTION AFBRUDT", recorder.Completed().StatusMessage);
            }
        }

        [Fact]
        public void AbortOperationEndsTheRunningTransactionAndABusyTerminalRefusesASecond()
        {
            PaymentServiceClient client, other;
            var recorder = Connect(0, out client);
            var second = Connect(0, out other);
            using (client)
            using (other)
            {
                // A forced signature waits at its menu, so the abort always comes before the answer.
                client.Transaction(20, 0, TransactionType.Purchase, MerchantInitiative.ForcedSignature);
                // Waiting for this text ensures the first transaction holds the terminal before
                // the second client asks for it.
                Assert.True(recorder.Saw("INDSÆT KORT"));
                other.Transaction(30, 0, TransactionType.Purchase, MerchantInitiative.Online);
                // The refusal comes as an OnCompleted to the second client only; the first
                // transaction goes on.
                Assert.Equal("TERMINAL ER OPTAGET", second.Completed().StatusMessage);

                client.AbortOperation();
                Assert.True(recorder.Saw("AFBRYDER"));
                var r = recorder.Completed();
                Assert.Equal(new object[] { Status.Error, "TRANSAKTION AFBRUDT" }, new object[] { r.Status, r.StatusMessage });
                // The abort came before approval, so no approval text was ever sent.
                Assert.DoesNotContain("GODKENDT", recorder.Events);
            }
        }

        [Fact]
        public void AsyncTendersMapThroughTheSettingsAndAdministrationIsNotSupportedByTheDemo()
        {
            PaymentServiceClient client;
            var recorder = Connect(0, out client);
            using (client)
            {
                // AsyncTenders 1:20 in TalbeDor.xml; AsyncTender2 is not configured.
                client.Transaction(-45.5, 0, TransactionType.AsyncTender, MerchantInitiative.AsyncTender1);
                var r = recorder.Completed();
                // The negative amount -45.5 is answered as a tender of 45.5 on object 20, the
                // number configured for AsyncTender1.
                Assert.Equal(new object[] { Status.Completed, 45.5, 20 }, new object[] { r.Status, r.TenderAmount, r.TenderObjNum });
                recorder.Reset();
                client.Transaction(45.5, 0, TransactionType.AsyncTender, MerchantInitiative.AsyncTender2);
                r = recorder.Completed();
                Assert.Equal(new object[] { Status.Error, "BETALING IKKE FUNDET", 0.0 }, new object[] { r.Status, r.StatusMessage, r.TenderAmount });

                recorder.Reset();
                client.Administration(AdministrationType.EndOfDay);
                Assert.Equal("NOT SUPPORTED IN DEMO", recorder.Completed().StatusMessage);
                // The first event names the operation and 0, in the same form as a transaction's
                // first event.
                Assert.Contains("ENDOFDAY, 0", recorder.Events);
            }
        }

        [Fact]
        public void APostingThatFailsIsReported()
        {
            PaymentServiceClient client;
            var recorder = Connect(0, out client);
            using (client)
            {
                // This service posts through the MICROS COM API, whose calls fail on this machine.
                client.PostTransactions(3, 102, 10, 1003, 4, 1, 129.5, 11, 0, 0, 2, 0, 1);
                // Only the failure text is awaited; the event list goes into the assertion message
                // for diagnosis.
                Assert.True(recorder.Saw("TRANSAKTIONER IKKE POSTERET"), string.Join(", ", recorder.Events));
            }
        }

        [Fact]
        public void ATerminalNumberThatDoesNotExistIsAnsweredForEveryOperation()
        {
            PaymentServiceClient client;
            var recorder = Connect(1, out client);
            using (client)
            {
                // The four operations include an abort and a menu answer that have no transaction
                // to act on, yet each must still end with an OnCompleted carrying this error.
                var calls = new Action[] {
                    () => client.Transaction(20, 0, TransactionType.Purchase, MerchantInitiative.Online),
                    () => client.Administration(AdministrationType.LastReceipt),
                    () => client.AbortOperation(),
                    () => client.SetMenuResult(0) };
                foreach (var call in calls)
                {
                    // Reset before each call so that Completed cannot return the previous
                    // operation's answer.
                    recorder.Reset();
                    call();
                    var r = recorder.Completed();
                    Assert.Equal(new object[] { Status.Error, "TERMINAL FINDES IKKE" }, new object[] { r.Status, r.StatusMessage });
                }
            }
        }

        [Fact]
        public void WaitForResponseReturnsTheAnswerWithoutAnObserver()
        {
            using (var client = new PaymentServiceClient(0, "127.0.0.1"))
            {
                // No observer is subscribed here; the answer comes from WaitForResponse alone, and
                // -5 comes back as 5.0, as in the async tender test.
                client.Transaction(-5, 0, TransactionType.AsyncTender, MerchantInitiative.AsyncTender1);
                // Run on a task so that a call which never returns fails the test after 20000 ms
                // instead of hanging it.
                var wait = Task.Run(() => client.WaitForResponse());
                Assert.True(wait.Wait(20000), "WaitForResponse did not return");
                Assert.Equal(5.0, wait.Result.TenderAmount);
            }
        }

        [Fact]
        public void CallbacksStopAfterUnsubscribe()
        {
            // A PaymentServiceClient passes on callbacks for Guid.Empty, so it serves as the raw channel's callback.
            var callback = new PaymentServiceClient(0, "127.0.0.1");
            var recorder = new Recorder();
            callback.Subscribe(recorder);
            // A raw duplex channel over net.tcp with no security, whose callbacks go to the
            // PaymentServiceClient instance and on to recorder.
            var factory = new DuplexChannelFactory<IPaymentServiceChannel>(new InstanceContext(callback), new NetTcpBinding(SecurityMode.None));
            var proxy = factory.CreateChannel(new EndpointAddress("net.tcp://127.0.0.1/PaymentService"));
            try
            {
                proxy.Subscribe();
                // Guid.Empty is the id the callback client passes on, so the completion for 5
                // reaches recorder.
                proxy.Transaction(Guid.Empty, 0, TransactionType.AsyncTender, MerchantInitiative.AsyncTender1, 5, 0);
                Assert.Equal(5.0, recorder.Completed().TenderAmount);

                proxy.Unsubscribe();
                recorder.Reset();
                proxy.Transaction(Guid.Empty, 0, TransactionType.AsyncTender, MerchantInitiative.AsyncTender1, 6, 0);
                // After Unsubscribe no completion may arrive within 3, so Response must stay null.
                Assert.False(Run.WaitFor(() => recorder.Response != null, 3));
            }
            finally { try { proxy.Close(TimeSpan.FromMilliseconds(100)); } catch (TimeoutException) { } }
        }
    }
}
