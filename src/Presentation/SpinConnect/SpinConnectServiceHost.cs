/*
 * Runs a plain TCP server for SpinConnect messages. Start opens a listener on every local address
 * and a background thread that accepts connections, giving each client its own background thread.
 * Each connection carries one request: the handler reads bytes until the client goes quiet or
 * closes, decodes them as ISO-8859-15 text, passes the string to the shared message processor and
 * writes the reply back before closing the socket. Stop aborts the accept thread and stops the
 * listener.
 */
using System;
using System.Linq;
using System.Text;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using TalbeDor.Session.SpinConnect;
using TalbeDor._SharedObjects.Log;
using TalbeDor.Business.SpinConnect;

namespace TalbeDor.Presentation.SpinConnect {
    public class SpinConnectServiceHost {
        #region Fields                
        private TcpListener tcpListener;           
        private Thread listenThread;        
        #endregion        

        #region Services
        /// <summary>
        /// One processor serves every connection, each on its own thread, so calls into it can
        /// overlap.
        /// </summary>
        private TalbeDor.Session.SpinConnect.SpinConnect_MessageProcessor messageProcessor;

        #endregion

        #region Constructor
        public SpinConnectServiceHost(TalbeDor.Session.SpinConnect.SpinConnect_MessageProcessor messageProcessor) {
            this.messageProcessor = messageProcessor;
        }
        #endregion

        #region Methods        
        /// <summary>
        /// Errors are logged and rethrown so the caller learns that the port could not be opened.
        /// </summary>
        public void Start(int port) {
            try {
                //Create TCP listener
                tcpListener = new TcpListener(IPAddress.Any, port);

                //Start Listenr thread
                listenThread = new Thread(new ThreadStart(IPListener));
                // In the background like the SIM listener: a stopped service must let its process end.
                listenThread.IsBackground = true;

                //Start listening and thread
                tcpListener.Start();
                // The listener is started before the thread, so AcceptTcpClient never runs on an
                // unstarted listener.
                listenThread.Start();

                LogManager.Log("TcpListener started");
            } catch (Exception ex) {
                LogManager.Log(ex);
                throw;
            }
        }

        public void Stop() {
            try {
                //Stop thread
                listenThread.Abort();

                //Stop listener
                tcpListener.Stop();

                LogManager.Log("TcpListener has stopped");
            } catch (Exception ex) {
                LogManager.Log(ex);
            }
        }
        #endregion

        #region TCP Methods
        /// <summary>
        /// Loops until AcceptTcpClient throws, which also happens when Stop stops the listener.
        /// </summary>
        private void IPListener() {
            //Listen for incomming connections
            try {
                while (true) {
                    //Wait for connection
                    TcpClient newClient = tcpListener.AcceptTcpClient();

                    LogManager.Log("New client has connected", newClient.Client.RemoteEndPoint.ToString());

                    //Spawn new thread and handle communication on it
                    Thread clientThread = new Thread(new ParameterizedThreadStart(CommunicationHandler));
                    clientThread.IsBackground = true;
                    clientThread.Start(newClient);
                }
            } catch (Exception ex) {
                //The listener has stopped or failed
                LogManager.Log(ex);
            }
        }

        /// <summary>
        /// Collects the whole request in one buffer, handles it once, and closes the client at the
        /// end, also after a read error.
        /// </summary>
        private void CommunicationHandler(object client) {
            TcpClient tcpClient = (TcpClient)client;

            NetworkStream clientStream = tcpClient.GetStream();
            byte[] message = new byte[4096];
            int bytesRead = 0;
            int length = 0;
            bool socketError = false;

            //Read incomming data
            do {
                bytesRead = 0;

                try {
                    //Read possible multiple packages, each after the ones before
                    if (length == message.Length)
                        Array.Resize(ref message, message.Length * 2);
                    bytesRead = clientStream.Read(message, length, message.Length - length);
                    length += bytesRead;
                    LogManager.Log("Received {0} bytes from client", bytesRead);
                } catch (Exception ex) {
                    LogManager.Log(ex);
                    socketError = true;
                    break;
                    //A sucket error has occured
                    //No point in continuing
                }
            }
            //A message may come in several packages: wait a moment for the next one
            while (bytesRead > 0 && (clientStream.DataAvailable || tcpClient.Client.Poll(200000, SelectMode.SelectRead)));

            // The loop ended on a zero-byte read (client closed), on a Poll of 200000
            // microseconds, 200 ms, finding nothing readable, or on a read error; only the last
            // sets socketError.
            if (!socketError)
                LogManager.Log("Client has disconnected");

            // Nothing is processed for an empty request or after a read error; the connection is
            // then just closed.
            if (length > 0 && !socketError) {
                clientStream.Flush();

                //Parse string
                string data = Encoding.GetEncoding("ISO-8859-15").GetString(message, 0, length);
                
                // One reply is sent per connection, built from the whole text received.
                string sendData = messageProcessor.ProcessMessage(data);

                ReturnMessage(sendData, clientStream);                
            }

            LogManager.Log("Closing TCP connection");
            tcpClient.Close();
        }

        /// <summary>
        /// Encodes with the same ISO-8859-15 code page used for reading; a failed write is only
        /// logged, and the caller closes the connection next.
        /// </summary>
        private void ReturnMessage(string message, NetworkStream clientStream) {
            LogManager.Log("Returning message to client");

            byte[] bytes = Encoding.GetEncoding("ISO-8859-15").GetBytes(message);

            try {
                clientStream.Write(bytes, 0, bytes.Length);
            } catch (Exception ex) {
                LogManager.Log(ex);
            }
        }
        #endregion
    }
}
