/*
 * Version-check request with code 004, which can be parsed from and written back to the
 * semicolon-separated form.
 */
using System;

namespace TalbeDor.Business.SpinConnect
{
    public class SpinConnect_ValidateVersionRequest : SpinConnect_Message
    {
        public int TerminalId { get; set; }
        public string TermianlReport { get; set; }
        public string ProtocolVersion { get; set; }

        public SpinConnect_ValidateVersionRequest()
        {
            
        }
        public SpinConnect_ValidateVersionRequest(string message)
        {
            string[] data = message.Split(new char[] { ';' });

            // Field 0 holds the code and is skipped. Fields 1 to 3 are read in the order ToString
            // writes them, so "004;12;2.1;ok;" gives TerminalId 12, ProtocolVersion 2.1 and
            // TermianlReport ok. A message with fewer than four fields throws.
            TerminalId = int.Parse(data[1]);
            ProtocolVersion = data[2];
            TermianlReport = data[3];
        }

        public override string ToString()
        {
            return CreateMessage("004", TerminalId, ProtocolVersion, TermianlReport);
        }
    }
}
