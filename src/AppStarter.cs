/*
 * Starts one of the application's services and reports success as a bool, logging each step. The
 * two payment paths build a list of PaymentConnection objects, either from this host's workstation
 * settings or from port:baud arguments. They then create one PaymentService over those
 * connections, with an API client and a stub loyalty connection, subscribe the service to every
 * connection so their events reach it, and start a PaymentServiceHost. The sim path starts a
 * SimServiceHost. The SpinConnect path groups the Pay@Table mapping into terminals and starts a
 * SpinConnectServiceHost around a SpinConnect_MessageProcessor. Failures after setup are logged
 * and turned into false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.IO;

using TalbeDor.Session.PaymentServ;
using TalbeDor.Presentation.PaymentServ;
using TalbeDor.Business.PaymentConnection;
using TalbeDor.Session.PosConnect;
using TalbeDor.Business.ApiClient;
using TalbeDor.Business.Database;
using TalbeDor.Business.Loyality;
using TalbeDor._SharedObjects.Log;
using TalbeDor._SharedObjects.Payment;
using TalbeDor.Presentation.SimService;
using TalbeDor.Session.SimService;
using TalbeDor._SheardObjects.Settings;
using TalbeDor._SharedObjects.Settings;
using TalbeDor.Session.SpinConnect;
using TalbeDor.Presentation.SpinConnect;
using System.Reflection;
using TalbeDor._SharedObjects.Database;

namespace TalbeDor {
    public static class AppStarter {
        #region Interface configured
        /// <summary>
        /// Returns false, without starting anything, when run interactively on the server host or
        /// when a TCP listener on port 808 already exists; it returns true only once the host has
        /// started.
        /// </summary>
        public static bool StartPaymentServiceXmlConfigured() {            
            LogManager.Log("Starting PaymentService xml configured");

            //Print an empty response for the launching process
            _SharedObjects.Payment.PaymentResponse response = new _SharedObjects.Payment.PaymentResponse() {
                StatusMessage = "",
            };

            // Newlines are removed so the whole XML response reaches the launching process as one
            // console line, and it is printed before any check can make the method return.
            Console.WriteLine(response.ToXml().Replace(Environment.NewLine, ""));
            
            //Create services           
            LogManager.Log("Hostname: " + Settings.GetCurrentHostName());
            // This is a case-insensitive substring test: the configured server host name only has
            // to contain this machine's name, so ServerHostName "POS-SRV01" on host "pos-srv01"
            // gives true.
            bool serverSide = Settings.Instance.ServerHostName.ToLower().Contains(Settings.GetCurrentHostName().ToLower());
            
            //Log interface version info
            string filename = Assembly.GetExecutingAssembly().Location;

            LogManager.Log("Interface information:",
                "Filename: " + Path.GetFileName(filename),
                "Directory: " + Path.GetDirectoryName(filename),
                "Build time: " + new FileInfo(filename).LastWriteTime.ToLocalTime().ToString("yyyy-MM-dd HH:mm.ss"),
                "Version:" + Settings.AssemblyVersion());
            
            // An interactive run is refused only on the server; a non-interactive run is allowed
            // on any host.
            if (Environment.UserInteractive) {
                //Not allowed to run user interactive on server                
                if (serverSide) {
                    LogManager.Log("PaymentService can not run user interactive on server, exiting");
                    return false;
                }                
            }

            //Existing instance?
            //Make sure we don't start multiple instances. This could result in a double charge.
            // Mono also lists closing connections (TIME_WAIT) among the listeners; its connections carry their state.
            var listeners = Type.GetType("Mono.Runtime") == null ? IPGlobalProperties.GetIPGlobalProperties().GetActiveTcpListeners()
                : IPGlobalProperties.GetIPGlobalProperties().GetActiveTcpConnections().Where(x => x.State == TcpState.Listen).Select(x => x.LocalEndPoint).ToArray();
            // A listener on port 808, on any address, ends startup before any connection is
            // opened.
            foreach (IPEndPoint ep in listeners) {
                if (ep.Port == 808) {
                    LogManager.Log("PaymentService already running, exiting");
                    return false;
                }
            }

            //Terminal
            List<PaymentConnection> businessObjects = new List<PaymentConnection>();
            
            // RS232 with AUTO in the port name gives one connection per detected USB COM port,
            // RS232 with COM gives that port, and TCP_IP gives the IP and port. AUTO is tested
            // first, and an RS232 entry with neither text adds nothing.
            foreach (var paymentConn in Settings.GetPaymentConnectionsForHostname(Settings.GetCurrentHostName())) {
                if (paymentConn.Connection == Settings.Workstation.ConnectionType.RS232) {
                    if (paymentConn.ComPort.Contains("AUTO")) {
                        foreach (var port in _SharedObjects.Settings.ManagementUtil.DetectUsbComPorts()) {
                            LogManager.Log("Adding PaymentConnection ({0}:{1})", port, paymentConn.BaudRate);
                            businessObjects.Add(new PaymentConnection(port, paymentConn.BaudRate));
                        }
                    }
                    else if (paymentConn.ComPort.Contains("COM")) {
                        LogManager.Log("Adding PaymentConnection ({0}:{1})", paymentConn.ComPort, paymentConn.BaudRate);
                        businessObjects.Add(new PaymentConnection(paymentConn.ComPort, paymentConn.BaudRate));
                    }
                }
                else if (paymentConn.Connection == Settings.Workstation.ConnectionType.TCP_IP) {
                    LogManager.Log("Adding PaymentConnection ({0}:{1})", paymentConn.Ip, paymentConn.Port);
                    businessObjects.Add(new PaymentConnection(paymentConn.Ip, paymentConn.Port));
                }
            }            
            
            //PosConnection per store
            LogManager.Log("Adding ApiClient");
            // This path uses the COM API client, while the argument-configured path uses the
            // remote one.
            IMicrosApiClient apiClient = new MicrosComApiClient();

            //Loyalty per store
            LogManager.Log("Adding LoyalityConnection");
            ILoyalityConnection loyalityConn = new StubLoyalityConnection();

            // The connections above are built outside this try, so only failures from here on are
            // logged and returned as false.
            try {
                //Payment
                LogManager.Log("Creating PaymentService");
                // The service gets every connection and each connection then subscribes the
                // service, so the service must exist before the loop; with no connections
                // configured it still starts, with an empty array.
                PaymentService paymentService = new PaymentService(businessObjects.ToArray(), apiClient, loyalityConn);

                //Subscribe payment services to payment processor instances
                LogManager.Log("Subscribing PaymentConnections to PaymentService");
                foreach (var paymentConn in businessObjects) {
                    paymentConn.Subscribe(paymentService);
                }

                //Presentation (payment)            
                LogManager.Log("Creating PaymentServiceHost");
                PaymentServiceHost host = new PaymentServiceHost(paymentService);
                
                LogManager.Log("Starting PaymentServiceHost");
                host.Start();

                LogManager.Log("Payment service is running");
                return true;
            } catch (Exception ex) {
                LogManager.Log(ex);
                return false;
            }
        }
        #endregion

        #region Argument configured
        /// <summary>
        /// Unlike the XML-configured start, this path neither prints the launch response nor checks
        /// for an interactive run or an existing listener on port 808.
        /// </summary>
        public static bool StartPaymentServiceArgumentConfigured(string[] args) {
            LogManager.Log("Starting PaymentService argument configured");

            //Create services         
            LogManager.Log("Hostname: " + Settings.GetCurrentHostName());
            bool serverSide = Settings.Instance.ServerHostName.ToLower().Contains(Settings.GetCurrentHostName().ToLower());

            //Log interface version info
            string filename = Assembly.GetExecutingAssembly().Location;

            LogManager.Log("Interface information:",
                "Filename: " + Path.GetFileName(filename),
                "Directory: " + Path.GetDirectoryName(filename),
                "Build time: " + new FileInfo(filename).LastWriteTime.ToLocalTime().ToString("yyyy-MM-dd HH:mm.ss"),
                "Version:" + Settings.AssemblyVersion());

            //Extract flxdrv
            string res = "flxdrv.dll";

            // Written out under its own resource name before any connection is created, because
            // PaymentConnection gives FlxPaymentConnection the file name flxdrv.dll for every
            // non-demo merchant.
            RessourseUtil.ExtractEmbeddedFile(res, res);

            //Terminal
            List<PaymentConnection> businessObjects = new List<PaymentConnection>();

            foreach (String arg in args) {
                // Each argument has the form port:baud, so "COM3:9600" gives port COM3 and baud
                // rate 9600; a string without ':' or with a non-numeric baud rate makes the index
                // or int.Parse throw.
                var param = arg.Split(':');

                string comPort = param[0];
                int baudRate = int.Parse(param[1]);

                // AUTO expands to every detected USB COM port at the given baud rate; any other
                // name is used as given, with no COM test as in the XML-configured path.
                if (comPort.Contains("AUTO")) {
                    foreach (var port in _SharedObjects.Settings.ManagementUtil.DetectUsbComPorts()) {
                        LogManager.Log("Adding PaymentConnection ({0}:{1})", port, baudRate);
                        businessObjects.Add(new PaymentConnection(port, baudRate));
                    }
                }
                else {
                    LogManager.Log("Adding PaymentConnection ({0}:{1})", comPort, baudRate);
                    businessObjects.Add(new PaymentConnection(comPort, baudRate));
                }

            }

            //PosConnection per store
            LogManager.Log("Adding ApiClient");
            IMicrosApiClient apiClient = new MicrosRemoteApiClient();

            //Loyalty per store
            LogManager.Log("Adding LoyalityConnection");
            ILoyalityConnection loyalityConn = new StubLoyalityConnection();

            try {
                //Payment
                LogManager.Log("Creating PaymentService");
                PaymentService paymentService = new PaymentService(businessObjects.ToArray(), apiClient, loyalityConn);

                //Subscribe payment services to payment processor instances
                LogManager.Log("Subscribing PaymentService to PaymentConnections");
                foreach (var paymentConn in businessObjects) {
                    paymentConn.Subscribe(paymentService);
                }

                //Presentation (payment)            
                LogManager.Log("Creating PaymentServiceHost");
                PaymentServiceHost host = new PaymentServiceHost(paymentService);

                LogManager.Log("Starting PaymentServiceHost");
                host.Start();

                LogManager.Log("Payment service is running");
                return true;
            } catch (Exception ex) {
                LogManager.Log(ex);
                return false;
            }
        }
        #endregion

        #region Sim
        /// <summary>
        /// Without SaveSim the bare SimService is hosted; with it, the service is wrapped in
        /// SimServiceLogger, which the host receives in its place.
        /// </summary>
        public static bool StartSimPaymentService() {
            try {
                LogManager.Log("Creating sim service");
                ISimService sim = new SimService();

                //Serialize messages to file
                if (Settings.Instance.SaveSim) {
                    LogManager.Log("Adding message logger to sim service");
                    sim = new SimServiceLogger(sim);
                }

                LogManager.Log("Creating SpinConnect service host");
                SimServiceHost host = new SimServiceHost(sim, Settings.Instance.SimServicePort);

                LogManager.Log("Starting SpinConnect service host");
                host.Start();
                return true;
            } catch (Exception ex) {
                LogManager.Log(ex);
                return false;
            }
        }
        #endregion

        #region SpinConnect
        public static bool StartSpinConnectService(bool remote) {
            try {
                LogManager.Log("Reading Pay@Table configuration");
                var terminals = new List<Terminal>();

                // Entries are grouped by terminal id, and a terminal seen again gets the RVC
                // added: entries (7, 10), (7, 20) and (8, 10) give terminal 7 with RVCs 10 and 20,
                // and terminal 8 with RVC 10.
                foreach (var pair in Settings.Instance.PayAtTableMapping) {
                    var terminalId = pair.Key;
                    var rvc = pair.Value;
                    LogManager.Log(string.Format("RVC {0} added to terminal {1}", rvc, terminalId));

                    //Find if the terminal exists
                    var terminal = terminals.FirstOrDefault((x) => x.TerminalId == terminalId);
                    if (terminal != null) {
                        terminal.AddRvc(rvc);
                    }
                    else {
                        terminals.Add(new Terminal(terminalId, rvc));
                    }
                }

                LogManager.Log("Creating DatabaseClient");
                var dbClient = new MicrosDatabaseClient();

                LogManager.Log("Creating ApiClient");
                IMicrosApiClient apiClient = null;

                // remote picks MicrosRemoteApiClient, otherwise MicrosComApiClient; either one
                // feeds the same MicrosPosConnection together with the database client.
                if (remote)
                    apiClient = new MicrosRemoteApiClient();
                else
                    apiClient = new MicrosComApiClient();

                LogManager.Log("Creating PosConnection");
                var posConn = new MicrosPosConnection(dbClient, apiClient);

                LogManager.Log("Creating LoyalityConnection");
                var loyalityConn = new StubLoyalityConnection();

                LogManager.Log("Creating SpinConnect message processor");
                // The configured PayAtTableLogin is cast to EmployeeIdentifier and used by the
                // processor to look up clerks by their id.
                var spinProcessor = new SpinConnect_MessageProcessor(terminals.ToArray(), posConn, loyalityConn, (EmployeeIdentifier)Settings.Instance.PayAtTableLogin);

                LogManager.Log("Creating SpinConnect service host");
                var host = new SpinConnectServiceHost(spinProcessor);

                LogManager.Log("Starting SpinConnect service host");
                // The port is passed at start here, while the sim host receives its port in the
                // constructor.
                host.Start(Settings.Instance.PayAtTablePort);

                return true;
            } catch (Exception ex) {
                LogManager.Log(ex);
                return false;
            }
        }
        #endregion
    }
}
