using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using TalbeDor._Forms;
using TalbeDor._ServiceClient;
using TalbeDor._SharedObjects.Log;
using TalbeDor._SharedObjects.Payment;
using TalbeDor._SheardObjects.Settings;
using Xunit;
using static TalbeDor.Tests.Desktop;

namespace TalbeDor.Tests
{
    /// <summary>
    /// Starts the desktop jobs (shared/JOBS.md 1, 5-8) as the POS does: Main with the request's byte arguments (in this
    /// process, so the forms are answered through their own buttons) or a TalbeDor.exe child.
    /// </summary>
    internal static class Desktop
    {
        public const string ServiceLog = "TalbeDor_PaymentService.log";

        public static PaymentRequest Transaction(double amount, MerchantInitiative initiative = MerchantInitiative.Pin) => new PaymentRequest {
            Operation = Operation.Transaction, TransactionType = TransactionType.Purchase, Initiative = initiative,
            Amount = amount, TtlDue = amount, Printer = 3, RVC = 12, ChkNum = 345, TerminalNumber = 0 };

        /// <summary>The payment service with the demo terminal: a child given a Service request, which answers an empty line.</summary>
        public static Process Service()
        {
            var process = Run.Start(new PaymentRequest { Operation = Operation.Service }.ToByteString());
            var first = PaymentResponse.Parse(process.StandardOutput.ReadLine());
            Assert.Equal(new object[] { Status.NotSet, "" }, new object[] { first.Status, first.StatusMessage });
            Assert.True(Run.WaitForPort(808), "the payment service did not listen");
            return process;
        }

        /// <summary>Main with these arguments on a UI thread while drive answers its forms; the response lines on stdout.</summary>
        public static string[] Main(string arguments, Action drive)
        {
            var main = typeof(Program).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);
            var thread = new Thread(() => main.Invoke(null, new object[] { arguments.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries) })) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            var output = new StringWriter();
            var stdout = Console.Out;
            Console.SetOut(output);
            try
            {
                thread.Start();
                drive();
                Assert.True(thread.Join(30000), "Main did not return");
            }
            finally
            {
                Console.SetOut(stdout);
                foreach (var form in Forms()) On(form, () => { form.Close(); return 0; });
            }
            return output.ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries).Where(x => x.StartsWith("<?xml")).ToArray();
        }

        public static Form[] Forms()
        {
            try { return Application.OpenForms.Cast<Form>().ToArray(); } catch (InvalidOperationException) { return new Form[0]; }
        }

        /// <summary>f on the form's UI thread; default when the form is gone.</summary>
        public static T On<T>(Control form, Func<T> f)
        {
            try { return (T)form.Invoke(f); } catch (Exception e) when (e is ObjectDisposedException || e is InvalidOperationException) { return default(T); }
        }

        /// <summary>The first shown form of type T that satisfies where and is none of those seen.</summary>
        public static T Wait<T>(Func<T, bool> where = null, params Form[] seen) where T : Form
        {
            T found = null;
            Assert.True(Run.WaitFor(() => (found = Forms().OfType<T>().FirstOrDefault(f => !seen.Contains(f) && On(f, () => f.Visible && (where == null || where(f))))) != null),
                typeof(T).Name + " did not show");
            return found;
        }

        public static IEnumerable<Control> All(Control control) => control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));

        /// <summary>The lines of the form's list boxes (on its UI thread).</summary>
        public static string[] Lines(Form form) => All(form).OfType<ListBox>().SelectMany(x => x.Items.Cast<object>()).Select(x => x.ToString()).ToArray();

        /// <summary>Presses the button with this text as the operator does (queued: it may open a modal dialog).</summary>
        public static void Press(Form form, string text) => form.BeginInvoke((Action)(() => All(form).OfType<Button>().Single(x => x.Text == text).PerformClick()));

        public static string ServiceEvents(int from) => Run.Log(ServiceLog).Substring(from);
    }

    /// <summary>The desktop jobs that start without a running payment service.</summary>
    public class DesktopTests
    {
        private class Recorder : ILogger
        {
            public readonly List<string> Entries = new List<string>();
            public void Log(string area, string message, string data) { }
            public void Log(string area, Exception e) { lock (Entries) Entries.Add(area + "|" + e.GetType().Name + "|" + e.StackTrace); }
        }

        [Fact]
        public void SetupScreenSavesReadsMicrosAndShowsTheMissingServiceManager()
        {
            var file = Path.Combine(Run.Bin, "TalbeDor.xml");
            var shipped = File.ReadAllText(file);
            var recorder = new Recorder();
            LogManager.AddLogger(recorder);
            try
            {
                Main("", () =>
                {
                    var setup = Wait<SetupForm>();
                    var grid = All(setup).OfType<PropertyGrid>().Single();
                    var properties = TypeDescriptor.GetProperties(Settings.Instance);
                    Assert.Same(Settings.Instance, On(setup, () => grid.SelectedObject));

                    // A change made in the grid and saved with GEM is in TalbeDor.xml afterwards.
                    On(setup, () => { properties["CashTenderMedia"].SetValue(grid.SelectedObject, 10); return 0; });
                    Press(setup, "GEM");
                    Assert.True(Run.WaitFor(() => File.ReadAllText(file).Contains("<CashTenderMedia>10</CashTenderMedia>")));

                    // LÆS FRA MICROS fills the store's values and lists the numbers the other settings ask for.
                    Press(setup, "LÆS FRA MICROS");
                    Assert.True(Run.WaitFor(() => On(setup, () => Lines(setup).Length) > 0));
                    var s = Settings.Instance;
                    Assert.Equal(new object[] { "Restaurant Havnen", "127.0.0.1", "MICROS-SRV", "20", 60 },
                        new object[] { s.LocationName, s.ServerAddress, s.ServerHostName, s.OnDemandReceipt, s.InterfaceTimeout });
                    var lines = On(setup, () => Lines(setup));
                    foreach (var line in new[] { "  11: Visa", "  50: Servicetotal", "  2: Kortgebyr", "  1: TalbeDor betaling", "  20: Bar", "  1: WS-BAR (4)" })
                        Assert.Contains(line, lines);

                    // Each service button calls WindowsService; Mono has no Service Control Manager: an error message.
                    foreach (var button in new[] { "INSTALLER SERVICE", "AFINSTALLER SERVICE", "START SERVICE", "STOP SERVICE" })
                    {
                        Press(setup, button);
                        var message = Wait<Form>(f => f.Text == setup.Text && f != setup);
                        Press(message, "OK");
                        Assert.True(Run.WaitFor(() => !Forms().Contains(message)));
                    }
                    Press(setup, "LUK");
                });
                var errors = recorder.Entries.Where(x => x.StartsWith("SetupForm|")).ToArray();
                var calls = new[] { "InstallService", "UninstallService", "StartService", "StopService" };
                Assert.All(errors, x => Assert.Contains("NotImplementedException", x));
                Assert.Equal(calls, errors.Select(x => calls.FirstOrDefault(m => x.Contains("WindowsService." + m))));
            }
            finally
            {
                File.WriteAllText(file, shipped);
                typeof(Settings).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            }
        }

        /// <summary>The system tray talbedor.sh starts on its X display (trayer): finds the icons docked in its panel
        /// and sends them mouse clicks.</summary>
        private sealed class Tray : IDisposable
        {
            private const string X = "libX11.so.6";
            [DllImport(X)] static extern IntPtr XOpenDisplay(string n);
            [DllImport(X)] static extern int XCloseDisplay(IntPtr d);
            [DllImport(X)] static extern IntPtr XDefaultRootWindow(IntPtr d);
            [DllImport(X)] static extern int XSendEvent(IntPtr d, IntPtr w, bool p, IntPtr m, IntPtr e);
            [DllImport(X)] static extern int XSync(IntPtr d, bool b);
            [DllImport(X)] static extern int XWarpPointer(IntPtr d, IntPtr s, IntPtr w, int a, int b, int c, int e, int x, int y);
            [DllImport(X)] static extern int XQueryTree(IntPtr d, IntPtr w, out IntPtr r, out IntPtr p, out IntPtr c, out int n);
            [DllImport(X)] static extern int XGetWindowAttributes(IntPtr d, IntPtr w, IntPtr a);
            [DllImport(X)] static extern int XFetchName(IntPtr d, IntPtr w, out IntPtr n);

            private readonly IntPtr display = XOpenDisplay(null), e = Marshal.AllocHGlobal(256), root;

            public Tray()
            {
                Assert.NotEqual(IntPtr.Zero, display); // the X display is there
                root = XDefaultRootWindow(display);
            }

            private IntPtr[] Children(IntPtr window)
            {
                IntPtr r, p, children; int n;
                XQueryTree(display, window, out r, out p, out children, out n);
                return Enumerable.Range(0, n).Select(i => Marshal.ReadIntPtr(children, i * IntPtr.Size)).ToArray();
            }

            /// <summary>The shown top-level windows with this name.</summary>
            private IEnumerable<IntPtr> Named(string name)
            {
                IntPtr text;
                return Children(root).Where(w => XGetWindowAttributes(display, w, e) != 0 && Marshal.ReadInt32(e, 92) == 2
                    && XFetchName(display, w, out text) != 0 && Marshal.PtrToStringAnsi(text) == name);
            }

            /// <summary>The icon windows docked in trayer's panel, each inside a socket window of the panel.</summary>
            public IntPtr[] Icons() => Named("panel").SelectMany(Children).SelectMany(Children).ToArray();

            /// <summary>The icon docked after those seen.</summary>
            public IntPtr WaitForIcon(IntPtr[] seen)
            {
                var icon = IntPtr.Zero;
                Assert.True(Run.WaitFor(() => (icon = Icons().Except(seen).FirstOrDefault()) != IntPtr.Zero), "no icon in the tray");
                return icon;
            }

            /// <summary>The shown top-level windows with this name: x, y, width, height.</summary>
            public int[][] Windows(string name) => Named(name).ToArray()
                .Select(w => { XGetWindowAttributes(display, w, e); return new[] { 0, 4, 8, 12 }.Select(x => Marshal.ReadInt32(e, x)).ToArray(); }).ToArray();

            /// <summary>A click of the button (1 left, 3 right) sent to the window, the pointer at the screen point.</summary>
            private void Click(IntPtr window, int x, int y, int button)
            {
                XWarpPointer(display, IntPtr.Zero, root, 0, 0, 0, 0, x, y);
                foreach (var type in new[] { 4, 5 })
                {
                    for (int i = 0; i < 192; i += 8) Marshal.WriteInt64(e, i, 0);
                    var fields = new[] { 0, type, 16, 1, 64, x, 68, y, 72, x, 76, y, 80, type == 5 ? 0x80 << button : 0, 84, button, 88, 1 }; // XButtonEvent
                    for (int i = 0; i < fields.Length; i += 2) Marshal.WriteInt32(e, fields[i], fields[i + 1]);
                    Marshal.WriteIntPtr(e, 24, display); Marshal.WriteIntPtr(e, 32, window); Marshal.WriteIntPtr(e, 40, root);
                    XSendEvent(display, window, false, (IntPtr)(type == 4 ? 4 : 8), e);
                    XSync(display, false);
                    Thread.Sleep(100);
                }
            }

            /// <summary>Picks this item of the icon's two-item menu (the icon's window takes the menu's clicks).</summary>
            public void Choose(IntPtr icon, int item)
            {
                Click(icon, 4, 4, 3);
                int[] menu = null;
                Assert.True(Run.WaitFor(() => (menu = Windows("Menu PopUp").FirstOrDefault()) != null), "no tray menu");
                Click(icon, menu[0] + menu[2] / 2, menu[1] + menu[3] * (2 * item + 1) / 4, 1);
            }

            public void Dispose() => XCloseDisplay(display);
        }

        [Fact]
        public void ServiceRequestRunsThePaymentServiceUnderATrayIcon()
        {
            using (var tray = new Tray())
            {
                Process child = null;
                try
                {
                    var seen = tray.Icons();
                    child = Service();
                    var icon = tray.WaitForIcon(seen);
                    // Show Log opens the log in Notepad, which this machine lacks: its error message shows.
                    tray.Choose(icon, 0);
                    Assert.True(Run.WaitFor(() => tray.Windows("TalbeDor").Any()), "no message about the missing Notepad");
                    // Exit Service stops the payment service and ends the process.
                    tray.Choose(icon, 1);
                    Assert.True(child.WaitForExit(10000));
                    Assert.False(Run.WaitForPort(808, 1));
                }
                finally { if (child != null) Run.Stop(child); }
            }
        }

        [Fact]
        public void WithoutThePaymentServiceTheErrorMenuRetriesGoesOfflineAndTakesCash()
        {
            Assert.False(Run.WaitForPort(808, 1));
            var request = Transaction(20);
            request.TtlDue = 25;
            var lines = Main(request.ToByteString(), () =>
            {
                var first = Wait<MenuForm>();
                Assert.Equal(new[] { "Status: INGEN FORBINDELSE TIL SERVICE", "-----------------------------", "Amount: 20", "Total due: 25", "Type: Purchase", "Initiativ: Pin" },
                    On(first, () => Lines(first)));
                Assert.Equal(new[] { "PRØV IGEN", "OFFLINE", "KONTANT", "AFBRYD" }, On(first, () => All(first).OfType<Button>().Select(x => x.Text).ToArray()));
                // Closed without a choice, the menu tries again.
                On(first, () => { first.Close(); return 0; });
                var second = Wait<MenuForm>(f => Lines(f).Contains("Initiativ: Pin"), first);
                Press(second, "OFFLINE");
                Press(Wait<MenuForm>(f => Lines(f).Contains("Initiativ: Offline"), first, second), "KONTANT");
            });
            var r = PaymentResponse.Parse(lines.Single());
            Assert.Equal(new object[] { Status.Completed, 20.0, Settings.Instance.CashTenderMedia, 0, 0.0, 0 },
                new object[] { r.Status, r.TenderAmount, r.TenderObjNum, r.TenderAuth, r.FeeAmount, r.Pan });
        }

        [Fact]
        public void RetryReachesTheServiceOnceItRunsWithOneTerminalMenu()
        {
            Process service = null;
            try
            {
                var lines = Main(Transaction(20, MerchantInitiative.ForcedSignature).ToByteString(), () =>
                {
                    var error = Wait<MenuForm>();
                    service = Service();
                    Press(error, "PRØV IGEN");
                    var menu = Wait<MenuForm>(f => Lines(f).Contains("KONTROLLER SIGNATUR"), error);
                    Thread.Sleep(500);
                    Assert.Single(Forms().OfType<MenuForm>(), f => On(f, () => f.Visible));
                    Press(menu, "OK");
                });
                var r = PaymentResponse.Parse(lines.Single());
                Assert.Equal(new object[] { Status.Completed, 23.25 }, new object[] { r.Status, r.TenderAmount });
            }
            finally { if (service != null) Run.Stop(service); }
        }

        [Fact]
        public void ACardPaymentWhoseTokenCannotBeSavedIsStillAnswered()
        {
            var service = Service();
            try
            {
                var lines = Main(Transaction(20, MerchantInitiative.ForcedSignature).ToByteString(), () =>
                {
                    var progress = Wait<ProgressForm>();
                    Wait<MenuForm>(f => Lines(f).Contains("KONTROLLER SIGNATUR"));
                    // The service goes away; its channel is closed, as .NET faults it (Mono's does not notice).
                    Run.Stop(service);
                    var client = (PaymentServiceClient)typeof(ProgressForm).GetField("client", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(progress);
                    client.Dispose();
                    // The terminal approves with a token (Point Flex's GetToken), which cannot be saved now.
                    client.OnCompleted(Guid.Empty, new PaymentResponse { Status = Status.Completed, TenderAmount = 20, TokenId = "T1", TokenData = new byte[] { 1 } });
                    Press(Wait<Form>(f => !(f is MenuForm || f is ProgressForm)), "OK");
                });
                Assert.Equal(20.0, PaymentResponse.Parse(lines.Single()).TenderAmount);
            }
            finally { Run.Stop(service); }
        }

        [Fact]
        public void ReceiptGetsTheRvcAndCheckLineAfterItsFirstStatusLine()
        {
            var client = new TransactionClient(0);
            var fields = new[] { "rvc", "chk_num", "print" }.Select(x => typeof(TransactionClient).GetField(x, BindingFlags.NonPublic | BindingFlags.Instance)).ToArray();
            fields[0].SetValue(client, 12);
            fields[1].SetValue(client, 345);
            Func<string[], string[]> printed = lines =>
            {
                try { client.OnPrint(lines); } catch (Exception) { } // no service here: the receipt is made, not sent
                return (string[])fields[2].GetValue(client);
            };
            Assert.Equal(new[] { "KØB", "STATUS: GODKENDT", "    RVC: 0000012   CHK: 0345", "STATUS: KOPI", "DKK 20,00" },
                printed(new[] { "KØB", "STATUS: GODKENDT", "STATUS: KOPI", "DKK 20,00" }));
            Assert.Equal(new[] { "KØB", "DKK 20,00" }, printed(new[] { "KØB", "DKK 20,00" }));
        }
    }

    /// <summary>The desktop jobs against a running payment service with the demo terminal (terminal 0).</summary>
    public class DesktopServiceTests : IClassFixture<DesktopServiceTests.PaymentService>
    {
        public sealed class PaymentService : IDisposable
        {
            private readonly Process process = Service();
            public void Dispose() => Run.Stop(process);
        }

        [Fact]
        public void AdministrationWindowShowsTheServiceMessagesAndClosesOnACompletedAnswer()
        {
            var request = new PaymentRequest { Operation = Operation.Administration, AdministrationType = AdministrationType.EndOfDay, Printer = 3 };
            var lines = Main(request.ToByteString(), () =>
            {
                // The demo terminal has no administration: the window shows the error and stays.
                var admin = Wait<AdminFrom>(f => Lines(f).Contains("NOT SUPPORTED IN DEMO"));
                Assert.Equal(new[] { "ENDOFDAY, 0", "NOT SUPPORTED IN DEMO" }, On(admin, () => Lines(admin)).OrderBy(x => x));
                Thread.Sleep(500);
                Assert.True(On(admin, () => admin.Visible));
                // A completed answer (a terminal with administration) arrives on a service thread while AFBRYD is
                // still off: the window takes it on its own thread (WinForms' cross-thread check is on) and closes.
                var abort = All(admin).OfType<Button>().Single();
                On(admin, () => abort.Enabled = false);
                Control.CheckForIllegalCrossThreadCalls = true;
                try { admin.OnCompleted(new PaymentResponse { Status = Status.Completed }); }
                finally { Control.CheckForIllegalCrossThreadCalls = false; }
            });
            var r = PaymentResponse.Parse(lines.Single());
            Assert.Equal(new object[] { Status.Error, "NOT SUPPORTED IN DEMO" }, new object[] { r.Status, r.StatusMessage });
        }

        [Fact]
        public void SynchronousTransactionShowsItsProgressPrintsTheReceiptAndAnswersOnStdout()
        {
            var log = Run.Log(ServiceLog).Length;
            var seen = new string[0];
            var lines = Main(Transaction(20).ToByteString(), () =>
            {
                var progress = Wait<ProgressForm>();
                Assert.True(On(progress, () => progress.TopMost));
                Assert.True(Run.WaitFor(() => (seen = On(progress, () => Lines(progress)) ?? seen).Contains("GODKENDT")));
            });
            Assert.Superset(new HashSet<string> { "PURCHASE, PIN, 0", "STARTER TRANSAKTION", "INDSÆT KORT", "VALIDERER KORT", "AFVENTER PIN/BELØB", "GODKENDT" },
                new HashSet<string>(seen));
            var r = PaymentResponse.Parse(lines.Single());
            var s = Settings.Instance;
            Assert.Equal(new object[] { Status.Completed, 23.25, s.DefaultTenderMedia, 123456, 1.25, s.Fee, 2.0, s.Gratuity },
                new object[] { r.Status, r.TenderAmount, r.TenderObjNum, r.TenderAuth, r.FeeAmount, r.FeeObjNum, r.GratuityAmount, r.GratuityObjNum });
            Assert.True(Run.WaitFor(() => ServiceEvents(log).Contains("OnNext: PRINTER KVITTERING")), "the receipt did not reach PrintCheck");
        }

        [Fact]
        public void AbortReachesTheTerminalAndClosesItsMenu()
        {
            var log = Run.Log(ServiceLog).Length;
            // AFBRYD sends AbortOperation: the terminal ends as it opens its menu, which closes unanswered; the error
            // menu follows, and its AFBRYD cancels.
            var lines = Main(Transaction(20, MerchantInitiative.ForcedSignature).ToByteString(), () =>
            {
                Press(Wait<ProgressForm>(), "AFBRYD");
                var error = Wait<MenuForm>(f => Lines(f).Contains("Status: TRANSAKTION AFBRUDT"));
                Assert.Single(Forms().OfType<MenuForm>(), f => On(f, () => f.Visible));
                Press(error, "AFBRYD");
            });
            var r = PaymentResponse.Parse(lines.Single());
            Assert.Equal(new object[] { Status.Completed, 0.0, 0 }, new object[] { r.Status, r.TenderAmount, r.TenderObjNum });
            Assert.Contains("OnNext: AFBRYDER", ServiceEvents(log));
        }

        [Fact]
        public void PerformRequestGetsTheAsynchronousAnswerAtOnceAndTheChildPostsTheTenders()
        {
            var log = Run.Log(ServiceLog).Length;
            var request = Transaction(20);
            request.Asynchronous = true;
            request.ChkSeq = 7; request.EmpNum = 5; request.OrderType = 1;
            var r = Program.PerformRequest(request);
            Assert.False(ServiceEvents(log).Contains("OnNext: GODKENDT"), "the answer waited for the terminal");
            Assert.Equal(new object[] { Status.Completed, Settings.Instance.ServiceTotal, 0.0 }, new object[] { r.Status, r.TenderObjNum, r.TenderAmount });
            Assert.True(Run.WaitFor(() => ServiceEvents(log).Contains("OnNext: POSTERER TRANSAKTIONER")), "the tenders were not posted");

            // Without the check's sequence number the tenders cannot be posted: the child runs synchronously.
            request.ChkSeq = 0;
            r = Program.PerformRequest(request);
            Assert.Equal(new object[] { Status.Completed, 23.25, Settings.Instance.DefaultTenderMedia }, new object[] { r.Status, r.TenderAmount, r.TenderObjNum });
        }
    }
}
