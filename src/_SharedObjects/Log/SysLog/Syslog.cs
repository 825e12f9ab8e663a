/*
 * Formats a log line as a syslog-style packet and hands its UTF-8 bytes to the given ISender.
 */
using System;
using System.Text;
using System.Net;
using System.Net.Sockets;

namespace TalbeDor._SharedObjects.Log.SysLog {
    public class Syslog {

        private const string NILVALUE = "-";               
        public const int VERSION = 1;

        private ISender transport;

        public string AppName { get; set; }
        public string ProcID { get; set; }

        public Syslog(ISender transport) {
            this.transport = transport;
        }
        
        private Byte[] ConstructMessage(Level level, Facility facility, String message) {
            // Serialize
            int priority = (int)facility * 8 + (int)level;
            string priorityFormatted = string.Format("<{0}>", priority);
            string hostname = Dns.GetHostName().ToUpper();
            // The upper-cased host name goes between priority and text, as in <11>HOST: text; no
            // timestamp is added.
            string msg = string.Format("{0}{1}: {2}", priorityFormatted, hostname, message);

            return Encoding.UTF8.GetBytes(msg);
        }
        
        public void SendMessage(Level level, Facility facility, String message) {
            transport.SendMessage(ConstructMessage(level, facility, message));            
        }         
    }
}
