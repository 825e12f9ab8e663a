using System.Linq;
using System.Net.Sockets;
using System.Net;

namespace TalbeDor._SharedObjects.Log.SysLog
{
    /// <summary>
    /// Uses UDP to send syslog messages to a syslog server.
    /// </summary>
    public class SenderUdp : ISender
    {
        /// <summary>
        /// The UDP client used to send messages
        /// </summary>
        private UdpClient client;
        /// <summary>
        /// Syslog server endpoint to send messages to..
        /// </summary>
        public IPEndPoint SyslogServer { get; set; }

        /// <summary>
        /// Instantiate SenderUdp with the local endpoint to send messages from and 
        /// the syslog server endpoint.
        /// </summary>
        /// <param name="local"></param>
        /// <param name="syslogServer"></param>
        public SenderUdp(IPEndPoint local, IPEndPoint syslogServer)
        {
            // The client is bound to the given local endpoint, so the source address and port are
            // fixed.
            client = new UdpClient(local);
            SyslogServer = syslogServer;
        }

        /// <summary>
        /// Instantiate SenderUdp with the syslog server endopoint used to send messages.
        /// </summary>
        /// <param name="syslogServer"></param>
        public SenderUdp(IPEndPoint syslogServer)
        {
            client = new UdpClient();
            SyslogServer = syslogServer;
        }

        /// <summary>
        /// Close the underlying data socket.
        /// </summary>
        ~SenderUdp()
        {
            // The socket is closed only when the finalizer runs. The class does not implement
            // IDisposable.
            client.Close();
        }

        /// <summary>
        /// Send the syslog message to the syslog server.
        /// </summary>
        /// <param name="data"></param>
        public void SendMessage(byte[] data)
        {
			// Each call sends one datagram with no connection and no delivery confirmation.
			client.Send(data, data.Length, SyslogServer);
        }
        
    }
}
