/*
 * Chooses how the process runs from the host environment and the command line: the setup form, a
 * Windows service kept alive by a message loop, a payment service started from arguments or from
 * XML settings with a tray icon, or a single administration or transaction request. Each mode
 * first attaches its own loggers through LogManager, then starts its work. The tray handlers open
 * the payment-service log, or stop the registered host and exit. PerformRequest and RunTalbeDor
 * run one request in a child copy of this executable and read its reply from standard output.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using System.ServiceProcess;
using System.Windows.Forms;
using TalbeDor._Forms;
using TalbeDor._ServiceClient;
using TalbeDor._SharedObjects.Log;
using TalbeDor._SharedObjects.Log.Debug;
using TalbeDor._SharedObjects.Log.SysLog;
using TalbeDor._SharedObjects.Log.TextFile;
using TalbeDor._SharedObjects.Payment;
using TalbeDor._SharedObjects.Settings;
using TalbeDor.Presentation.PaymentServ;
using Settings = TalbeDor._SheardObjects.Settings.Settings;

namespace TalbeDor
{
    /// <summary>
    /// Entry point that picks one run mode: setup screen, Windows service hosted in a desktop
    /// session, payment service, or a one-shot client request parsed from the command line.
    /// </summary>
    public static class Program
	{
        /// <summary>
        /// Set from outside this class; the tray Exit item stops it before the process ends, so it
        /// may still be null then.
        /// </summary>
        public static PaymentServiceHost paymentServiceHost;
        /// <summary>
        /// Created only by ShowNotifyIcon; the exit handler checks it for null before hiding it.
        /// </summary>
        private static NotifyIcon notify;

		/// <summary>
		/// Windows Forms, the tray icon and message boxes need a single-threaded apartment on the
		/// main thread.
		/// </summary>
		[STAThread]
		private static void Main(string[] args)
		{
            // A service started by the Service Control Manager is not interactive, so only the
            // else branch calls ServiceBase.Run; every other mode runs with a desktop.
            // UserInteractive is always false under Mono: there a start is interactive unless
            // mono-service runs Main, which it does in an application domain of its own.
            if (Environment.UserInteractive || (Type.GetType("Mono.Runtime") != null && AppDomain.CurrentDomain.IsDefaultAppDomain()))
            {
                try
                {
                    // Both calls must come before any form is created;
                    // SetCompatibleTextRenderingDefault throws once a window exists.
                    Application.EnableVisualStyles();
                    Application.SetCompatibleTextRenderingDefault(false);

                    // Runs before any mode is chosen, so every interactive start pays for this
                    // check, including the setup screen and one-shot client calls.
                    ManagementUtil.CheckDnsAndGateway();

                    // Runs on every interactive start, before any mode, including one-shot client
                    // calls.
                    RessourseUtil.DeleteFiles("MicrosEFT*");

                    // No arguments means the setup screen; its Run call blocks until the form
                    // closes.
                    if (args.Length == 0)
                    {
                        Application.Run(new SetupForm());
                    }
                    else if (args.Contains("WindowsService"))
                    {
                        //Attach logger to the service
                        LogManager.AddLogger(new OutputLogger(suppressOutput: false, consoleReady: true));
                        // Console output is added only in this mode and the payment-service mode;
                        // the service and client cases under the parsed request do not add it.
                        LogManager.AddLogger(new TextFileLogger(logFilename: "TalbeDor_WindowsService.log"));
                        LogManager.AddLogger(new SyslogLogger(serverName: "logcollector.example"));
                        // The configured syslog server is added alongside the fixed collector, so
                        // with both set every entry goes to two syslog targets.
                        if (!String.IsNullOrEmpty(_SheardObjects.Settings.Settings.Instance.SysLog))
                        {
                            // Only a non-empty SysLog setting adds this logger; a null or empty
                            // value leaves just the fixed collector.
                            LogManager.AddLogger(new SyslogLogger(serverName: _SheardObjects.Settings.Settings.Instance.SysLog));
                        }

                        // The mode flag is removed so the service receives only its own arguments.
                        args = args.Where(x => !x.Contains("WindowsService")).ToArray();

                        var service = new WindowsService();
                        // Start must return for the message loop below to be reached.
                        service.Start(args);

                        // Run with no form keeps the process alive on a message loop after Start
                        // returns; without it Main would return and the process would exit.
                        Application.Run();
                    }
                    else if (args.Length < 5)
                    {
                        //Attach logger to the service
                        LogManager.AddLogger(new OutputLogger(suppressOutput: false, consoleReady: true));
                        // This is the same file name the tray's Show Log item opens, though the
                        // tray icon is shown only in the XML-configured Service case below.
                        LogManager.AddLogger(new TextFileLogger(logFilename: "TalbeDor_PaymentService.log"));
                        LogManager.AddLogger(new SyslogLogger(serverName: "logcollector.example"));
                        if (!String.IsNullOrEmpty(_SheardObjects.Settings.Settings.Instance.SysLog))
                        {
                            LogManager.AddLogger(new SyslogLogger(serverName: _SheardObjects.Settings.Settings.Instance.SysLog));
                        }

                        // Fewer than five arguments selects this mode, so any parsed request must
                        // carry at least five.
                        AppStarter.StartPaymentServiceArgumentConfigured(args);

                        Application.Run();
                    }
                    else
                    {
                        // Five or more arguments are read as a payment request; the operation
                        // decides which loggers are attached and what runs.
                        var request = PaymentRequest.Parse(args);
                        // There is no default case: any other operation leaves the switch with no
                        // loggers attached, and Main returns.
                        switch (request.Operation)
                        {
                            case Operation.Service:
                                //Attach logger to the service
                                LogManager.AddLogger(new TextFileLogger(logFilename: "TalbeDor_PaymentService.log"));
                                LogManager.AddLogger(new SyslogLogger(serverName: "logcollector.example"));
                                if (!String.IsNullOrEmpty(_SheardObjects.Settings.Settings.Instance.SysLog))
                                {
                                    LogManager.AddLogger(new SyslogLogger(serverName: _SheardObjects.Settings.Settings.Instance.SysLog));
                                }

                                // The tray icon and message loop start only if the service came
                                // up; on false the case breaks and the process ends.
                                if (AppStarter.StartPaymentServiceXmlConfigured())
                                {
                                    ShowNotifyIcon();
                                    // Nothing here ends this loop except the tray's Exit item,
                                    // which ends the whole process.
                                    Application.Run();
                                }
                                break;
                            case Operation.Administration:
                                //Attach logger to the service
                                LogManager.AddLogger(new TextFileLogger(logFilename: "TalbeDor_TransactionClient.log"));
                                // Client runs mark syslog entries as centralized, unlike the
                                // service modes.
                                LogManager.AddLogger(new SyslogLogger(serverName: "logcollector.example", centralizedLog: true));
                                if (!String.IsNullOrEmpty(_SheardObjects.Settings.Settings.Instance.SysLog))
                                {
                                    LogManager.AddLogger(new SyslogLogger(serverName: _SheardObjects.Settings.Settings.Instance.SysLog, centralizedLog: true));
                                }

                                // Administration and transaction requests run once and return; no
                                // message loop is started, so the process exits afterwards.
                                new TransactionClient(request.TerminalNumber).Administration(request.Printer, request.AdministrationType);
                                break;
                            case Operation.Transaction:
                                //Attach logger to the service
                                LogManager.AddLogger(new TextFileLogger(logFilename: "TalbeDor_TransactionClient.log"));
                                LogManager.AddLogger(new SyslogLogger(serverName: "logcollector.example", centralizedLog: true));
                                if (!String.IsNullOrEmpty(_SheardObjects.Settings.Settings.Instance.SysLog))
                                {
                                    LogManager.AddLogger(new SyslogLogger(serverName: _SheardObjects.Settings.Settings.Instance.SysLog, centralizedLog: true));
                                }

                                new TransactionClient(request.TerminalNumber).Transaction(
                                    asynchronous: request.Asynchronous,
                                    type: request.TransactionType,
                                    initiative: request.Initiative,
                                    printer: request.Printer,
                                    emp_num: request.EmpNum,
                                    rvc: request.RVC,
                                    chk_num: request.ChkNum,
                                    chk_seq: request.ChkSeq,
                                    order_type: request.OrderType,
                                    ttl_due: request.TtlDue,
                                    amount: request.Amount,
                                    offlineAuth: request.OfflineAuth);
                                break;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any failure in an interactive mode, including argument parsing, ends in a
                    // message box rather than a crash.
                    MessageBox.Show(ex.Message, "TalbeDor", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                // In service mode the check runs before any logger is attached.
                ManagementUtil.CheckDnsAndGateway();

                //Attach logger to the service
                LogManager.AddLogger(new TextFileLogger(logFilename: "TalbeDor_WindowsService.log"));
                LogManager.AddLogger(new SyslogLogger(serverName: "logcollector.example"));
                if (!String.IsNullOrEmpty(_SheardObjects.Settings.Settings.Instance.SysLog))
                {
                    LogManager.AddLogger(new SyslogLogger(serverName: _SheardObjects.Settings.Settings.Instance.SysLog));
                }

                // Failures here are only logged, because a non-interactive service has no desktop
                // for a message box.
                try
                {
                    // Run blocks until the Service Control Manager stops the service, so the
                    // loggers above stay attached for its whole life.
                    ServiceBase.Run(new WindowsService());
                }
                catch (Exception ex)
                {
                    // Written to the loggers attached just above.
                    LogManager.Log(ex);
                }
            }
        }

        /// <summary>
        /// Called only from the Service case after the service started, on the main thread just
        /// before Application.Run, which then pumps the icon's messages.
        /// </summary>
        private static void ShowNotifyIcon()
        {
            LogManager.Log("Creating notify icon in tray");

            // Takes the first embedded resource whose name contains ".ico"; if none exists the
            // name is null and building the icon fails.
            var iconName = Assembly.GetExecutingAssembly().GetManifestResourceNames().FirstOrDefault(x => x.Contains(".ico"));
            // A null name makes this call throw; the exception reaches Main's catch, so the
            // message loop never starts.
            var icon = new Icon(Assembly.GetExecutingAssembly().GetManifestResourceStream(iconName));
            notify = new NotifyIcon
            {
                Icon = icon,
                Text = "TalbeDor" + Settings.AssemblyVersion(),
                Visible = true,
                ContextMenu = new ContextMenu()
            };
            // Show Log must be added first: the DefaultItem line below marks index 0.
            notify.ContextMenu.MenuItems.Add(new MenuItem("Show Log", Notify_ShowLogClick));
            notify.ContextMenu.MenuItems.Add(new MenuItem("Exit Service", Notify_ExitServiceClick));
            // Marks Show Log as default, the same action the double-click handler runs.
            notify.ContextMenu.MenuItems[0].DefaultItem = true;
            notify.DoubleClick += Notify_ShowLogClick;

            LogManager.Log("Showing balloon tip");
            // The timeout is in milliseconds, so one second is requested.
            notify.ShowBalloonTip(timeout: 1000,
                tipTitle: "TalbeDor",
                tipText: "Payment service is starting",
                tipIcon: ToolTipIcon.None);
        }

        /// <summary>
        /// Serves both the menu item and a double-click on the icon. Any failure to start the
        /// process, not only a missing Notepad, ends in the same message box.
        /// </summary>
        private static void Notify_ShowLogClick(Object sender, EventArgs e)
        {
            try
            {
                var process = new Process();
                process.StartInfo.FileName = "Notepad.exe";
                // Relative name, so Notepad opens the log from the current working directory.
                process.StartInfo.Arguments = "TalbeDor_PaymentService.log";
                process.Start();
            }
            catch
            {
                MessageBox.Show("Notepad could not be found", "TalbeDor", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// paymentServiceHost is set by PaymentServiceHost.Start, so Stop here aborts both WCF
        /// hosts before the process exits.
        /// </summary>
        private static void Notify_ExitServiceClick(Object sender, EventArgs e)
        {
            if (notify != null)
                notify.Visible = false;
            if (paymentServiceHost != null)
                paymentServiceHost.Stop();

            // Exits the whole process, ending the message loop started in Main without unwinding
            // it.
            Environment.Exit(0);
        }

        /// <summary>
        /// Runs this executable again as a child process with the request as arguments and reads
        /// one line of its output as the reply.
        /// </summary>
        public static PaymentResponse PerformRequest(PaymentRequest request)
        {
            try
            {
                // ToByteString turns the whole request into the single argument string handed to
                // the child.
                string argument = request.ToByteString();
                // Reads only the first line, and only after the child writes it or closes its
                // output. The child is not waited on (it may run on, as in asynchronous mode);
                // only this side's process object and output pipe are released.
                using (var process = RunTalbeDor(argument))
                using (var reader = process.StandardOutput)
                {
                    // ReadLine returns null if the child closes its output without writing a line;
                    // that null goes to Parse as is.
                    string output = reader.ReadLine();
                    var response = PaymentResponse.Parse(output);
                    return response;
                }
            }
            catch (Exception ex)
            {
                // Errors from starting the child, reading its output or parsing the reply all end
                // here.
                MessageBox.Show(ex.Message, "TalbeDor", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // On any failure the error is shown and an empty response is returned, so callers
            // never get null.
            return new PaymentResponse();
        }

        /// <summary>
        /// Returns the running child with standard output redirected; the caller owns the process
        /// and must read its output and dispose it.
        /// </summary>
        public static Process RunTalbeDor(string argument)
        {
            var process = new Process();
            // Redirecting standard output requires UseShellExecute to be false.
            process.StartInfo.UseShellExecute = false;
            process.StartInfo.RedirectStandardOutput = true;
            // Starts the copy of TalbeDor.exe in the same folder as the running assembly, not
            // one found on the path.
            // Path.Combine: under Mono a "\\" in the started path makes the child's assembly folder wrong.
            process.StartInfo.FileName = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "TalbeDor.exe");
            // The whole string becomes the child's command line, which the child splits into its
            // args.
            process.StartInfo.Arguments = argument;
            process.Start();
            return process;
        }
    }
}
