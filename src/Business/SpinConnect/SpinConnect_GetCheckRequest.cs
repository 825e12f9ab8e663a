/*
 * Request message with terminal, clerk, check and table ids, built from a semicolon-separated
 * string or turned back into text with message code "001".
 */
using System;

namespace TalbeDor.Business.SpinConnect
{
    public class SpinConnect_GetCheckRequest : SpinConnect_Message
    {
        public int TerminalId { get; set; }
        public int ClerkId { get; set; }
        public SpinConnect_CheckId CheckId { get; set; }
        public int TableId { get; set; }

        public SpinConnect_GetCheckRequest()
        {

        }

        public SpinConnect_GetCheckRequest(string message)
        {
            // Field 0 is skipped and fields 1 to 4 are parsed in order; a missing field or
            // non-numeric text throws.
            string[] array = message.Split(';');
            this.TerminalId = int.Parse(array[1]);
            this.ClerkId = int.Parse(array[2]);
            this.CheckId = new SpinConnect_CheckId(array[3]);
            this.TableId = int.Parse(array[4]);
        }

        public override string ToString()
        {
            return CreateMessage("001", this.TerminalId, this.ClerkId, this.CheckId, this.TableId);
        }
    }
}
