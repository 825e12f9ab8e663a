/*
 * Logger that sends each entry as a syslog message over UDP to port 514 of a server given by
 * address or host name. The address is resolved once in the constructor. If that fails,
 * addressResolved stays false and every Log call returns without sending.
 */
using System;
using System.Net;

namespace TalbeDor._SharedObjects.Log.SysLog
{
    public class SyslogLogger : ILogger
    {
        private Syslog syslog;
        private Facility facility;
        private bool showArea;
        private bool showData;
        private bool addressResolved;

        public SyslogLogger(string serverName, bool centralizedLog = false, bool showArea = true, bool showData = true)
        {
            try
            {
                IPAddress ip;
                // A host name is looked up through DNS and only the first returned address is
                // used. If DNS returns none, addressResolved stays false.
                if (!IPAddress.TryParse(serverName, out ip))
                {
                    var ipAddresses = Dns.GetHostAddresses(serverName);
                    if (ipAddresses.Length > 0)
                    {
                        ip = ipAddresses[0];
                        addressResolved = true;
                    }
                }
                else
                    addressResolved = true;

                this.syslog = new Syslog(new SenderUdp(new IPEndPoint(ip, 514)));
                // Client processes log under Local0 and all others under Local2, which
                // keeps the two sources apart on the server.
                this.facility = centralizedLog ? Facility.Local0 : Facility.Local2;
                this.showArea = showArea;
                this.showData = showData;
            }
            catch
            {
                // Any exception in setup, including from the DNS lookup or from creating the
                // sender, disables the logger instead of failing its creator.
                this.addressResolved = false;
            }
        }

        public void Log(string area, string message, string data)
        {
            if (!addressResolved)
                return;

            if (showArea)
                message = area + " - " + message;
            if (showData && !String.IsNullOrEmpty(data))
                message = message + Environment.NewLine + data;

            // Every entry, exceptions included, is sent at Information level.
            syslog.SendMessage(Level.Information, facility, message);
        }

        public void Log(string area, Exception e)
        {
            if (!addressResolved)
                return;

            string message = e.Message;
            if (showArea)
                message = area + " - " + message;

            syslog.SendMessage(Level.Information, facility, message);

            // The inner message goes out as a separate syslog message with the same area prefix;
            // deeper inner exceptions are not sent.
            if (e.InnerException != null && !String.IsNullOrEmpty(e.InnerException.Message))
            {
                string msg = e.InnerException.Message;

                if (showArea)
                    msg = area + " - " + msg;

                syslog.SendMessage(Level.Information, facility, msg);
            }
        }
    }
}
