/*
 * Drives PaymentConnection terminals through whole jobs and checks three things: the
 * PaymentResponse each job ends with, and the statuses, menus and receipts reported along the way.
 * Each test starts a job under a fresh Guid on the shared COM1 terminal built in the constructor,
 * and the nested Recorder collects every callback. Recorder.Wait then polls its Done map until
 * that Guid appears. The constructor switches the process-wide Settings to Merchant POINT, and
 * Dispose puts back the saved merchant, the issuer map and FLXDRV_CARD, so a test that changes
 * them leaves nothing behind. The last test starts the service executable as a child process and
 * reaches two terminals through its client API.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using TalbeDor._ServiceClient;
using TalbeDor._SharedObjects.Payment;
using TalbeDor._SheardObjects.Observer;
using TalbeDor._SheardObjects.Settings;
using TalbeDor.Business.PaymentConnection;
using Xunit;

namespace TalbeDor.Tests
{
    /// <summary>
    /// The Point Flex terminal jobs: Merchant POINT, each terminal a PaymentConnection as AppStarter builds
    /// it, driving the flxdrv.dll stand-in (stubs/flxdrv) through the kernel32 loader stand-in.
    /// The stand-in approves every amount but 13.00; a purchase adds a gratuity up to whole 10 kr and a 1.5 % fee.
    /// A port's driver copy has the same path in every test, so dlopen hands back the copy already loaded: the
    /// terminal's STAN and journal go on from test to test, and the tests do not count on them.
    /// </summary>
    public class PointFlexTests : IDisposable
    {
        /// <summary>Records what a terminal (IObserverGuid, as PaymentService) or a service client (IObserver) reports.</summary>
        private class Recorder : IObserverGuid, IObserver
        {
            /// <summary>
            /// Every write takes a lock on the collection itself, because callbacks may arrive on
            /// another thread than the test's while the test reads or polls these lists; Statuses
            /// keep arrival order.
            /// </summary>
            public readonly List<string> Statuses = new List<string>();
            public readonly List<string> Menus = new List<string>();
            public readonly List<string> Receipts = new List<string>();
            /// <summary>
            /// Maps a job's Guid to its final response; a second completion for the same Guid
            /// overwrites the first.
            /// </summary>
            public readonly Dictionary<Guid, PaymentResponse> Done = new Dictionary<Guid, PaymentResponse>();
            /// <summary>
            /// Runs inside OnMenu with the offered options, so a test can answer the menu from
            /// within the callback; by default nothing answers.
            /// </summary>
            public Action<string[]> Answer = options => { };

            /// <summary>
            /// The Guid overloads forward to the plain ones, so terminal reports and service-client
            /// reports land in the same lists.
            /// </summary>
            public void OnNext(Guid id, string value) { OnNext(value); }
            public void OnProgress(Guid id) { }
            public void OnMenu(Guid id, string[] content, string[] options) { OnMenu(content, options); }
            public void OnPrint(Guid id, string[] lines) { OnPrint(lines); }
            public void OnCompleted(Guid id, PaymentResponse response) { lock (Done) Done[id] = response; }
            public void OnNext(string value) { lock (Statuses) Statuses.Add(value); }
            public void OnProgress() { }
            public void OnMenu(string[] content, string[] options)
            {
                // A menu is stored as its content lines and its options, each joined with ';' and
                // the two parts split by '|', e.g. "VENLIGST KONTROLLER SIGNATUR|OK;ANNULLER".
                lock (Menus) Menus.Add(string.Join(";", content) + "|" + string.Join(";", options));
                Answer(options);
            }
            public void OnPrint(string[] lines) { lock (Receipts) Receipts.Add(string.Join("\n", lines)); }
            /// <summary>
            /// A service client's completion carries no Guid, so it is filed under Guid.Empty,
            /// which is the key Wait(Guid.Empty) looks for.
            /// </summary>
            public void OnCompleted(PaymentResponse response) { OnCompleted(Guid.Empty, response); }

            public PaymentResponse Wait(Guid id)
            {
                // Polls with a limit of 30 and fails the test with "no response" if the Guid never
                // completes; the lookup after it is then certain to find the key.
                Assert.True(Run.WaitFor(() => { lock (Done) return Done.ContainsKey(id); }, 30), "no response");
                lock (Done) return Done[id];
            }
        }

        /// <summary>
        /// The merchant and a copy of the issuer map are taken before the constructor changes
        /// anything. The copy matters because a test writes into Settings.Instance.IssuerId
        /// directly, and Dispose restores from it.
        /// </summary>
        private readonly int merchant = Settings.Instance.Merchant;
        private readonly Dictionary<int, int> issuers = new Dictionary<int, int>(Settings.Instance.IssuerId);
        private readonly Recorder recorder = new Recorder();
        private readonly PaymentConnection terminal;

        public PointFlexTests()
        {
            // Switched before Terminal is called, so the connection is built while POINT is in
            // force.
            Settings.Instance.Merchant = (int)Merchants.POINT;
            terminal = Terminal("COM1", recorder);
        }

        public void Dispose()
        {
            Settings.Instance.Merchant = merchant;
            Settings.Instance.IssuerId = issuers;
            // Only the foreign-card test sets this variable; clearing it keeps later tests from
            // seeing it.
            Environment.SetEnvironmentVariable("FLXDRV_CARD", null);
        }

        /// <summary>A terminal as AppStarter builds it: its driver copy loaded, the observer subscribed.</summary>
        private static PaymentConnection Terminal(string port, IObserverGuid observer)
        {
            // The port name picks the driver copy; an empty name, as in the unreachable test,
            // gives a terminal that never connects.
            var connection = new PaymentConnection(port, 9600);
            connection.Subscribe(observer);
            return connection;
        }

        /// <summary>
        /// Starts a job under a new Guid and blocks until the recorder holds its response.
        /// offlineAuth only shows up for offline purchases, where it comes back as TenderAuth.
        /// </summary>
        private PaymentResponse Transaction(TransactionType type, MerchantInitiative initiative, double amount, int offlineAuth = 0)
        {
            var id = Guid.NewGuid();
            terminal.Transaction(id, type, initiative, amount, offlineAuth);
            return recorder.Wait(id);
        }

        private PaymentResponse Administration(AdministrationType type)
        {
            var id = Guid.NewGuid();
            terminal.Administration(id, type);
            return recorder.Wait(id);
        }

        /// <summary>
        /// Puts the posting fields in a fixed order, so one Assert.Equal checks the status, the
        /// tender, fee and gratuity amounts, and their object numbers.
        /// </summary>
        private static object[] Amounts(PaymentResponse r)
        {
            return new object[] { r.Status, r.TenderAmount, r.TenderObjNum, r.FeeAmount, r.FeeObjNum, r.GratuityAmount, r.GratuityObjNum };
        }

        /// <summary>The STAN the terminal printed (TenderAuth comes from the binary receipt's Stan column).</summary>
        private static int Stan(string receipt)
        {
            // Takes the single receipt line that starts with "STAN " once trimmed and parses the
            // six characters after it, e.g. "STAN 000123" gives 123; it throws if no line or
            // several lines match.
            return int.Parse(receipt.Split('\n').Single(x => x.Trim().StartsWith("STAN ")).Trim().Substring(5, 6));
        }

        [Fact]
        public void PurchaseIsApprovedWithGratuityAndFeeFromTheBinaryReceiptAndABusyTerminalSaysSo()
        {
            var id = Guid.NewGuid();
            terminal.Transaction(id, TransactionType.Purchase, MerchantInitiative.Pin, 125.50, 0);
            // The second job starts while the first still runs, so the terminal refuses it at
            // once. Its response is already in Done when Transaction returns, which is why Done is
            // read directly instead of through Wait.
            var busy = Guid.NewGuid();
            terminal.Transaction(busy, TransactionType.Purchase, MerchantInitiative.Pin, 10, 0);
            Assert.Equal(new object[] { Status.Error, "TERMINAL ER OPTAGET" }, new object[] { recorder.Done[busy].Status, recorder.Done[busy].StatusMessage });

            var r = recorder.Wait(id);
            // 125.50 + gratuity 4.50 (up to 130) + fee 1.88 (1.5 %); issuer 1 is not in IssuerId (3:11): DefaultTenderMedia 19
            Assert.Equal(new object[] { Status.Completed, 131.88, 19, 1.88, 2, 4.50, 1 }, Amounts(r));
            // TenderAuth is compared with the STAN printed on the receipt, not with a fixed
            // number, because the STAN carries on from earlier tests.
            Assert.Equal(new object[] { "TRANSAKTION GENNEMFØRT", 4567, 1, Stan(recorder.Receipts.Single()) },
                new object[] { r.StatusMessage, r.Pan, r.IssuerId, r.TenderAuth });
            Assert.True(r.TenderAuth > 0);
            // DisplayStatus passes on what the cardholder should know, not VENT, OPKALD..., "/" and the like
            Assert.Equal(new[] { "ÅBNER TERMINAL", "DANKORT", "INDTAST PIN", "PIN OK", "GODKENDT", "KVITTERING UDSKRIVES" },
                recorder.Statuses.Where(x => x != "TERMINAL ER OPTAGET"));
            // Receipt lines carry four spaces of padding on each side, so exact-line checks
            // include the padding; amounts print with a decimal comma.
            var lines = recorder.Receipts.Single().Split('\n');
            Assert.Equal("    TERMINAL COM1    ", lines[0]);
            Assert.Contains("    BELØB        DKK 125,50    ", lines);
            Assert.Contains("    DRIKKEPENGE  DKK 4,50    ", lines);
            Assert.Contains("    TOTAL        DKK 131,88    ", lines);
            Assert.Equal("    GODKENDT    ", lines.Last());
        }

        [Fact]
        public void PurchaseOf13IsDeclinedWithNothingToPost()
        {
            var r = Transaction(TransactionType.Purchase, MerchantInitiative.Pin, 13.00);
            // A decline leaves every amount and object number at zero, so there is nothing to
            // post.
            Assert.Equal(new object[] { Status.Error, 0.0, 0, 0.0, 0, 0.0, 0 }, Amounts(r));
            Assert.Equal("AFVIST", r.StatusMessage);
            Assert.Contains("AFVIST", recorder.Statuses);
            Assert.EndsWith("    AFVIST    ", recorder.Receipts.Single());
        }

        [Fact]
        public void ForcedSignatureIsAcceptedOrRefusedThroughSetMenuResult()
        {
            // 0 picks OK and 1 picks ANNULLER, in the order the menu offers them.
            foreach (var answer in new[] { 0, 1 })
            {
                var id = Guid.NewGuid();
                // The lambda captures this round's id, so the answer goes to the job that is
                // running.
                recorder.Answer = options => terminal.SetMenuResult(id, answer);
                // Cleared each round so that Receipts[0] is this round's signature slip; Menus is
                // not cleared, hence two entries at the end.
                recorder.Receipts.Clear();
                terminal.Transaction(id, TransactionType.Purchase, MerchantInitiative.ForcedSignature, 125.50, 0);
                var r = recorder.Wait(id);
                Assert.Contains("KORTHOLDERS UNDERSKRIFT", recorder.Receipts[0]);
                if (answer == 0)
                {
                    Assert.Equal(new object[] { Status.Completed, 131.88, 19, 1.88, 2, 4.50, 1 }, Amounts(r));
                    // Accepted: the signature slip plus the customer receipt; refused: only the
                    // slip.
                    Assert.Equal(2, recorder.Receipts.Count);
                }
                else
                {
                    Assert.Equal(new object[] { Status.Error, "SIGNATUR AFVIST", 0.0 }, new object[] { r.Status, r.StatusMessage, r.TenderAmount });
                    Assert.Single(recorder.Receipts);
                }
            }
            Assert.Equal(new[] { "VENLIGST KONTROLLER SIGNATUR|OK;ANNULLER", "VENLIGST KONTROLLER SIGNATUR|OK;ANNULLER" }, recorder.Menus);
            // A forced-signature purchase never asks for a PIN.
            Assert.DoesNotContain("INDTAST PIN", recorder.Statuses);
        }

        [Fact]
        public void AbortDuringATransactionEndsItUnpaid()
        {
            var id = Guid.NewGuid();
            terminal.Transaction(id, TransactionType.Purchase, MerchantInitiative.Pin, 125.50, 0);
            // The abort waits until the card-type status has been reported, so the job is under
            // way; it then ends unpaid and before any receipt is printed.
            Assert.True(Run.WaitFor(() => { lock (recorder.Statuses) return recorder.Statuses.Contains("DANKORT"); }));
            terminal.AbortOperation(id);
            var r = recorder.Wait(id);
            Assert.Equal(new object[] { Status.Error, "TRANSAKTION AFBRUDT", 0.0 }, new object[] { r.Status, r.StatusMessage, r.TenderAmount });
            Assert.Empty(recorder.Receipts);
        }

        [Fact]
        public void KeyEnteredPurchaseGoesOnWhenTheMenuIsAnsweredJa()
        {
            var id = Guid.NewGuid();
            // Answers with the index of JA among the options; the menu lists NEJ first, so this
            // sends 1.
            recorder.Answer = options => terminal.SetMenuResult(id, Array.IndexOf(options, "JA"));
            terminal.Transaction(id, TransactionType.PurchaseKeyEntry, MerchantInitiative.Pin, 125.50, 0);
            var r = recorder.Wait(id);
            Assert.Equal("MANUELT INDTASTET KORT;ER KORTHOLDER TIL STEDE?|NEJ;JA", recorder.Menus.Single());
            Assert.Equal(new object[] { Status.Completed, 131.88, 19, 1.88, 2, 4.50, 1 }, Amounts(r));
            // A keyed card prints masked, with MANUEL after it.
            Assert.Contains("    4571XXXXXXXX4567 MANUEL    ", recorder.Receipts.Single().Split('\n'));
        }

        [Fact]
        public void OfflinePurchaseGetsTheOfflineAuthorisationAsTenderAuth()
        {
            // Offline: no gratuity is added; the fee is 1.5 % of 200.00 = 3.00, so the tender is
            // 203.00.
            var r = Transaction(TransactionType.Purchase, MerchantInitiative.Offline, 200.00, 4321);
            Assert.Equal(new object[] { Status.Completed, 203.00, 19, 3.00, 2, 0.0, 0 }, Amounts(r));
            Assert.Equal(4321, r.TenderAuth);
            // The offline receipt prints the given authorisation zero-padded to six digits, where
            // the STAN would otherwise stand.
            Assert.Contains("    STAN OFFLINE  AUT 004321    ", recorder.Receipts.Single().Split('\n'));
            Assert.Contains("OFFLINE", recorder.Statuses);
        }

        [Fact]
        public void RefundIsTenderedByIssuerAndCancellationHasNoTenderAmount()
        {
            // Writes into the process-wide map, which Dispose restores. Mapping issuer 1 to 11
            // moves the refund's tender object from the default 19 to 11.
            Settings.Instance.IssuerId[1] = 11;
            // The refund is requested with a negative amount but reported as a positive 50.00,
            // with no fee or gratuity.
            var refund = Transaction(TransactionType.Refund, MerchantInitiative.Pin, -50.00);
            Assert.Equal(new object[] { Status.Completed, 50.00, 11, 0.0, 0, 0.0, 0 }, Amounts(refund));
            var cancellation = Transaction(TransactionType.Cancellation, MerchantInitiative.Pin, 50.00);
            // A cancellation posts nothing, not even a tender amount.
            Assert.Equal(new object[] { Status.Completed, 0.0, 0, 0.0, 0, 0.0, 0 }, Amounts(cancellation));
            Assert.Equal(new[] { "    RETUR    ", "    ANNULLERING    " }, recorder.Receipts.Select(x => x.Split('\n')[3]));
        }

        [Fact]
        public void AdministrationPrintsEndOfDayAndDriverVersion()
        {
            // After a transaction, neither answer carries its tender or card.
            Transaction(TransactionType.Refund, MerchantInitiative.Pin, -45.00);
            // The refund's statuses are cleared so the count below covers only the two
            // administration jobs.
            recorder.Statuses.Clear();
            var expected = new Dictionary<AdministrationType, string> {
                { AdministrationType.DriverVersion, "Version 1.0.0.1" },
                { AdministrationType.EndOfDay, "    AFSTEMNING    " } };
            foreach (var job in expected)
            {
                recorder.Receipts.Clear();
                var r = Administration(job.Key);
                Assert.Equal(new object[] { Status.Completed, 0.0, null }, new object[] { r.Status, r.TenderAmount, r.CardNumber });
                Assert.Contains(job.Value, recorder.Receipts.Single().Split('\n'));
            }
            // Across both administration jobs, UDFØRT is reported exactly once.
            Assert.Equal(1, recorder.Statuses.Count(x => x == "UDFØRT"));
            Assert.DoesNotContain("VENT", recorder.Statuses);
        }

        [Fact]
        public void UnreachableTerminalEndsInAnErrorAfterThreeTries()
        {
            var unreachable = new Recorder();
            var started = DateTime.Now;
            var id = Guid.NewGuid();
            // Uses its own recorder so reports from the shared COM1 terminal cannot mix in.
            Terminal("", unreachable).Transaction(id, TransactionType.Purchase, MerchantInitiative.Pin, 125.50, 0);
            var r = unreachable.Wait(id);
            // CheckConnection's three tries do not wait between them (its 20 s limit is not reached)
            Assert.Equal(new object[] { Status.Error, "INGEN FORBINDELSE", 0.0 }, new object[] { r.Status, r.StatusMessage, r.TenderAmount });
            // Three openings, each followed by a connection check; only the first failure shows
            // INGEN FORBINDELSE as a status.
            Assert.Equal(new[] { "ÅBNER TERMINAL", "INGEN FORBINDELSE", "KONTROLLERER FORBINDELSE",
                    "ÅBNER TERMINAL (PRØVER IGEN)", "KONTROLLERER FORBINDELSE", "ÅBNER TERMINAL (PRØVER IGEN)", "KONTROLLERER FORBINDELSE" },
                unreachable.Statuses);
            // All three tries must finish within 5 seconds, which fails if the tries wait between
            // them.
            Assert.True(DateTime.Now - started < TimeSpan.FromSeconds(5));
        }

        [Fact]
        public void ForeignCardIsCompletedWhenApprovedAndNotPostedWhenDeclined()
        {
            Environment.SetEnvironmentVariable("FLXDRV_CARD", "MASTERCARD");
            // Paid in EUR (DCC): the binary receipt's DCC columns, issuer 4 is not in IssuerId
            var approved = Transaction(TransactionType.Purchase, MerchantInitiative.Pin, 125.50);
            // Amounts come from the foreign currency columns: a tender of 17.68 that includes a
            // 0.25 fee and a 0.60 gratuity, posted with the same object numbers as a domestic
            // card.
            Assert.Equal(new object[] { Status.Completed, 17.68, 19, 0.25, 2, 0.60, 1 }, Amounts(approved));
            var declined = Transaction(TransactionType.Purchase, MerchantInitiative.Pin, 13.00);
            // A declined foreign card posts nothing, the same as a domestic one.
            Assert.Equal(new object[] { Status.Error, 0.0, 0, 0.0, 0, 0.0, 0 }, Amounts(declined));
        }

        [Fact]
        public void ADriverInstanceDisposedTwiceLeavesTheCopyLoadedForTheTerminalHoldingIt()
        {
            // Loads COM9's driver copy for a terminal that stays alive; a second FlxDriverInstance
            // on the same file is then disposed twice.
            Terminal("COM9", new Recorder());
            var spare = new TalbeDor.DataAccess.PointFlx.FlxDriverInstance(Path.Combine(Run.Bin, "flxdrv_com9", "flxdrv.dll"));
            spare.Dispose();
            spare.Dispose();
            // /proc/self/maps lists the files mapped into this process, so finding the copy there
            // shows the double Dispose did not unload it from under the terminal.
            Assert.Contains("flxdrv_com9/flxdrv.dll", File.ReadAllText("/proc/self/maps"));
        }

        [Fact]
        public void PaymentServiceServesTwoPortsEachWithItsOwnDriverCopy()
        {
            // `./talbedor.sh COM1:9600 COM2:9600` with Merchant 1 (POINT) in TalbeDor.xml, from a copy of the output folder
            Assert.True(Run.WaitFor(() => !Run.WaitForPort(808, 1)), "port 808 is taken");
            var bin = Path.Combine(Path.GetTempPath(), "talbedor-point");
            // The folder is rebuilt on every run, so the copy starts from the current output
            // files.
            if (Directory.Exists(bin)) Directory.Delete(bin, true);
            Directory.CreateDirectory(bin);
            foreach (var file in Directory.GetFiles(Run.Bin)) File.Copy(file, Path.Combine(bin, Path.GetFileName(file)));
            var xml = Path.Combine(bin, "TalbeDor.xml");
            // Only the copied config changes from Merchant 0 to 1; the test's own output folder
            // keeps its config.
            File.WriteAllText(xml, File.ReadAllText(xml).Replace("<Merchant>0</Merchant>", "<Merchant>1</Merchant>"));
            var child = Process.Start(new ProcessStartInfo(Path.Combine(bin, "TalbeDor.exe"), "COM1:9600 COM2:9600") { UseShellExecute = false, RedirectStandardOutput = true });
            Run.Drain(child);
            var first = new Recorder();
            var second = new Recorder();
            try
            {
                Assert.True(Run.WaitForPort(808), "the payment service did not listen");
                // Client indexes 0 and 1 reach the first and second port on the command line, as
                // the COM1 and COM2 receipts show.
                var client0 = new PaymentServiceClient(0, "127.0.0.1");
                var client1 = new PaymentServiceClient(1, "127.0.0.1");
                client0.Subscribe(first);
                client1.Subscribe(second);
                client0.Administration(AdministrationType.TerminalReport);
                client1.Transaction(125.50, 0, TransactionType.Purchase, MerchantInitiative.Pin);
                // Client reports carry no job Guid, so completions are awaited under Guid.Empty.
                Assert.Equal(Status.Completed, first.Wait(Guid.Empty).Status);
                var r = second.Wait(Guid.Empty);
                Assert.Equal(new object[] { Status.Completed, 131.88, 19, 1.88, 2, 4.50, 1 }, Amounts(r));
                Assert.Equal(new object[] { 4567, 1 }, new object[] { r.Pan, r.IssuerId });
                // Receipts can arrive after the completion, so their count is awaited before they
                // are read.
                Assert.True(Run.WaitFor(() => first.Receipts.Count + second.Receipts.Count == 2), "receipts");
                Assert.Equal("    TERMINAL COM2    ", second.Receipts.Single().Split('\n')[0]);
                Assert.Contains("    SERIEL COM1  9600 BAUD    ", first.Receipts.Single().Split('\n'));
                Assert.Contains("PURCHASE, PIN, 1", second.Statuses);
                // Each port gets its own driver copy under flxdrv_<port> in the service's folder.
                foreach (var port in new[] { "com1", "com2" })
                    Assert.True(File.Exists(Path.Combine(bin, "flxdrv_" + port, "flxdrv.dll")));
            }
            finally
            {
                // Ending the service ends the clients' sessions; their Dispose (proxy.Close) would wait out
                // the 60 s close timeout under Mono.
                Run.Stop(child);
            }
        }
    }
}
