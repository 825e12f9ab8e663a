/*
 * Exposes one shared IPaymentService instance over two WCF hosts at the relative address
 * PaymentService: a net.tcp host for remote callers and a named-pipe host for the same machine.
 * Start first closes any hosts left from a previous run. It then builds and opens the tcp host,
 * then the pipe host, and finally registers itself in Program.paymentServiceHost so the tray's
 * exit item can stop it. Stop aborts both hosts and clears the fields, so Start can be called
 * again afterwards.
 */
using System;
using System.ServiceModel;
using TalbeDor.Session.PaymentServ;
using System.ServiceModel.Description;
using TalbeDor._SharedObjects.Log;

namespace TalbeDor.Presentation.PaymentServ
{
    public class PaymentServiceHost
    {
        #region Fields
        /// <summary>
        /// Both host fields are null before the first Start and after Stop; Start replaces them.
        /// </summary>
        private ServiceHost netTcpServiceHost;
        private ServiceHost netPipeServiceHost;
        /// <summary>
        /// Passed to both hosts as an instance, so every call on either transport reaches this one
        /// object.
        /// </summary>
        private Session.PaymentServ.IPaymentService paymentService;

        #endregion

        #region Constructor

        public PaymentServiceHost(Session.PaymentServ.IPaymentService paymentService)
        {
            this.paymentService = paymentService;
        }

        #endregion

        #region Methods

        public void Start()
        {
            LogManager.Log("OnStart called");

            //Forcefully close old net.tcp hosts
            if (netTcpServiceHost != null)
            {
                // A failing close is only logged, so a broken old host does not stop the restart.
                try
                {
                    LogManager.Log("Closing old net.tcp ServiceHost");
                    netTcpServiceHost.Close();
                }
                catch (Exception ex)
                {
                    LogManager.Log(ex);
                }
            }

            //Forcefully close old net.pipe hosts
            if (netPipeServiceHost != null)
            {
                try
                {
                    LogManager.Log("Closing old net.pipe ServiceHost");
                    netPipeServiceHost.Close();
                }
                catch (Exception ex)
                {
                    LogManager.Log(ex);
                }
            }
                       

            //Start servicehostt
            LogManager.Log("Creating net.tcp Servicehost");
            // localhost, since Mono refuses 0.0.0.0; on .NET the net.tcp listener listens on every
            // address whatever host the base address names.
            netTcpServiceHost = new ServiceHost(paymentService, new Uri("net.tcp://localhost/"));

            //Add service endpoints
            LogManager.Log("Adding service endpoint");
            netTcpServiceHost.AddServiceEndpoint(typeof(Session.PaymentServ.IPaymentService), new NetTcpBinding(SecurityMode.None), "PaymentService");

            //Keep exception details out of the faults remote callers receive
            LogManager.Log("Setting debug behavior to leave exceptions out of faults");
            // The code relies on Find returning a behavior already present on the host; it is
            // changed in place rather than added.
            ServiceDebugBehavior debug = netTcpServiceHost.Description.Behaviors.Find<ServiceDebugBehavior>();
            debug.IncludeExceptionDetailInFaults = false;

            //Start host
            LogManager.Log("Opening net.tcp ServiceHost for incoming connections");
            // If opening throws, the exception leaves Start, the pipe host is not built and
            // Program.paymentServiceHost is not set.
            netTcpServiceHost.Open();

            //Start servicehostt
            LogManager.Log("Creating net.pipe Servicehost");
            netPipeServiceHost = new ServiceHost(paymentService, new Uri("net.pipe://localhost/"));

            //Add service endpoints
            LogManager.Log("Adding service endpoint");
            netPipeServiceHost.AddServiceEndpoint(typeof(Session.PaymentServ.IPaymentService), new NetNamedPipeBinding(NetNamedPipeSecurityMode.None), "PaymentService");

            //Enable debug mode (Show exceptions in SOAP faults)
            LogManager.Log("Setting debug behavior to include exeptions in faults");
            debug = netPipeServiceHost.Description.Behaviors.Find<ServiceDebugBehavior>();
            // Exception details are allowed only on the pipe host, which the client uses only for
            // a local server.
            debug.IncludeExceptionDetailInFaults = true;

            //Start host
            LogManager.Log("Opening net.pipe ServiceHost for incoming connections");
            netPipeServiceHost.Open();

            // The tray's Exit Service and the Windows service's OnStop stop the running host.
            Program.paymentServiceHost = this;
        }

        /// <summary>
        /// Abort drops the hosts at once without waiting for open calls; clearing the fields lets a
        /// second Stop, or a later Start, work on fresh state.
        /// </summary>
        public void Stop()
        {
            LogManager.Log("OnStop called");

            if (netTcpServiceHost != null)
            {
                //Stops the ServiceHost and releases its resources
                netTcpServiceHost.Abort();
                netTcpServiceHost = null;
            }

            // Mono's WCF listens on foreground threads: an open host keeps the process alive.
            if (netPipeServiceHost != null)
            {
                netPipeServiceHost.Abort();
                netPipeServiceHost = null;
            }
        } 
        #endregion        
    }
}
