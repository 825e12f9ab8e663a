/*
 * Hosts the payment application as a Windows service and offers static helpers to install,
 * uninstall, start, stop and restart it by its fixed service name. OnStart and the console-mode
 * Start both store the arguments and hand off to RunServiceStartThread on a new thread, so they
 * return at once while startup, with retries, continues in the background. Each attempt starts the
 * payment service (configured from arguments when any were given, otherwise from XML), then the
 * SIM service, then the Pay@Table service. OnStop stops the payment host held by Program and
 * releases the service controller entry.
 */
using System;
using System.ServiceProcess;
using System.Configuration.Install;
using System.Reflection;
using System.Threading;
using System.Linq;
using TalbeDor._SharedObjects.Log;
using TalbeDor._SheardObjects.Settings;
using TalbeDor._SharedObjects.Payment;
namespace TalbeDor
{
    public class WindowsService : ServiceBase
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.CanShutdown = true;
            this.ServiceName = WindowsService.CustomServiceName;
        }
        /// <summary>
        /// Every controller lookup below matches services by this exact name with a case-sensitive
        /// Equals.
        /// </summary>
        private static readonly string CustomServiceName = "MICROS EFT Payment Service";

        public WindowsService()
        {
            LogManager.Log("Creating WindowsService");
            this.InitializeComponent();
        }

        /// <summary>
        /// Empty by default, so RunServiceStartThread takes the XML-configured path unless Start or
        /// OnStart supplies arguments.
        /// </summary>
        private string[] args = new string[] { };

        /// <summary>
        /// For testing outside of a service
        /// </summary>
        public void Start(string[] args)
        {
            this.args = args;
            // Startup runs on its own thread so the caller is not blocked by the retry loop.
            new Thread(RunServiceStartThread).Start();
        }

        public void RunServiceStartThread()
        {
            bool serviceStarted = false;
            bool lastAttempt = false;
            DateTime firstAttempt = DateTime.Now;
            // Retries every 10 seconds until all three services start, giving up after about 120
            // seconds from the first attempt. For example, a failure at 115 s still sleeps and
            // tries once more, while a failure at 125 s ends the loop and stops the service with
            // an error code.
            while (serviceStarted == false && lastAttempt == false)
            {
                try
                {
                    LogManager.Log("Starting payment service");
                    // The presence of arguments chooses the configuration source, and the same
                    // test is passed on to StartSpinConnectService.
                    if (args.Length > 0)
                    {
                        AppStarter.StartPaymentServiceArgumentConfigured(args);
                    }
                    else
                    {
                        AppStarter.StartPaymentServiceXmlConfigured();
                    }
                    LogManager.Log("Starting SIM service");
                    AppStarter.StartSimPaymentService();
                    LogManager.Log("Starting SpinConnect Pay@Table service");
                    AppStarter.StartSpinConnectService(args.Length > 0);
                    // Set only when all three starts return without throwing; a failure in a later
                    // step makes the next attempt run every step again, including those that
                    // already succeeded.
                    serviceStarted = true;
                }
                catch (Exception ex)
                {
                    LogManager.Log("Error starting service");
                    LogManager.Log(ex);
                    if (firstAttempt.AddSeconds(120) > DateTime.Now)
                    {
                        Thread.Sleep(10000);
                    }
                    else
                    {
                        lastAttempt = true;
                        // The service stops with an error code, so the failure shows in the
                        // Service Control Manager.
                        ExitCode = 1064; // ERROR_EXCEPTION_IN_SERVICE
                        Stop();
                    }
                }
            }
        }

        /// <summary>
        /// Is the payment Windows service installed
        /// </summary>
        public static bool IsServiceInstalled()
        {
            // The Service Control Manager's service list is queried on each call.
            return ServiceController.GetServices().Any(x => x.ServiceName.Equals(CustomServiceName));
        }
        /// <summary>
        /// Installs the payment Windows service
        /// </summary>
        public static void InstallService()
        {
            LogManager.Log("Installing service");
            if (IsServiceInstalled())
            {
                throw new Exception("Service is already installed");
            }
            else
            {
                // Installs from the location of the assembly that called InstallService, then
                // starts the new service right away; StartService throws if it is already running.
                ManagedInstallerClass.InstallHelper(new[] { Assembly.GetCallingAssembly().Location });
                LogManager.Log("Service was installed ok");
                StartService();
            }
        }
        public static void UninstallService()
        {
            LogManager.Log("Uninstalling service");
            if (!IsServiceInstalled())
            {
                throw new Exception("Service is not installed");
            }
            else
            {
                // The /u switch makes the installer helper uninstall instead; the service is not
                // stopped beforehand here.
                ManagedInstallerClass.InstallHelper(new[] { "/u", Assembly.GetCallingAssembly().Location });
                LogManager.Log("Service was uninstalled ok");
            }
        }
        public static void StartService()
        {
            LogManager.Log("Starting service");
            // SingleOrDefault throws if more than one service has this name; null means it is not
            // installed.
            ServiceController service = ServiceController.GetServices().SingleOrDefault(x => x.ServiceName.Equals(CustomServiceName));
            if (service == null)
            {
                throw new Exception("Service was not found");
            }
            else
            {
                // Running and StartPending are reported as errors for the caller to show; any
                // other status goes on to Start.
                if (service.Status == ServiceControllerStatus.Running)
                {
                    throw new Exception("Service is already running");
                }
                if (service.Status == ServiceControllerStatus.StartPending )
                {
                    throw new Exception("Service is already starting, please wait");
                }
                // Start only asks the Service Control Manager to begin and does not wait for
                // Running, so the success log means the request was sent.
                service.Start();
                LogManager.Log("Service was started ok");
            }
        }
        public static void StopService()
        {
            LogManager.Log("Stopping service");
            ServiceController service = ServiceController.GetServices().SingleOrDefault(x => x.ServiceName.Equals(CustomServiceName));
            if (service == null)
            {
                throw new Exception("Service was not found");
            }
            else
            {
                // Stopped and StopPending are reported as errors; any other status goes on to
                // Stop.
                if (service.Status == ServiceControllerStatus.Stopped)
                {
                    throw new Exception("Service is already stopped");
                }
                if (service.Status == ServiceControllerStatus.StopPending)
                {
                    throw new Exception("Service is already stopping, please wait");
                }
                // Stop does not wait for the Stopped status, so the service may still be shutting
                // down when this logs success.
                service.Stop();
                LogManager.Log("Service was stopped ok");
            }
        }
        public static void Restart()
        {
            try
            {
                ServiceController service = ServiceController.GetServices().SingleOrDefault(x => x.ServiceName.Equals(CustomServiceName));

                // Stop and Start are each followed by a WaitForStatus with no timeout, so Restart
                // returns only once the service is running again and blocks for as long as that
                // takes.
                service.Stop();

                service.WaitForStatus(ServiceControllerStatus.Stopped);

                service.Start();

                service.WaitForStatus(ServiceControllerStatus.Running);
            }
            catch (Exception)
            {
                throw;
            }
        }
         
        protected override void OnStart(string[] args)
        {
            LogManager.Log("OnStart called");
            this.args = args;
            try
            {
                // The thread is started without being awaited, so OnStart returns promptly; this
                // catch covers only thread creation, while startup failures are logged by the
                // retry loop.
                new Thread(RunServiceStartThread).Start();
            }
            catch (Exception ex)
            {
                LogManager.Log(ex);
            }
        }

        protected override void OnStop()
        {
            LogManager.Log("OnStop called");
            // The payment service host is stopped (under Mono its open host would keep the process
            // alive); the SIM and Pay@Table listeners run in the background and end with the process.
            if (Program.paymentServiceHost != null)
                Program.paymentServiceHost.Stop();
            try
            {
                // Inside the try: Mono has no Service Control Manager, GetServices throws there.
                ServiceController service = ServiceController.GetServices().SingleOrDefault(x => x.ServiceName.Equals(CustomServiceName));
                // When no entry with the service name is found, the release is skipped.
                if (service != null)
                {
                    LogManager.Log("Aborting service thread");
                    service.Close();
                    service.Dispose();
                }
            }
            catch (Exception ex)
            {
                LogManager.Log(ex);
            }
        }
    }
}
