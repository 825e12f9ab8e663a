/*
 * Holds a loyalty-card response: the constructor fills terminal, check and result from a
 * semicolon-separated message, and ToString writes them back through the base class's
 * CreateMessage under code "301".
 */
using System;

namespace TalbeDor.Business.SpinConnect {
    public class SpinConnect_MSCLoyaltyCardResponse : SpinConnect_Message {
        public int TerminalId { get; set; }
        public SpinConnect_CheckId CheckId { get; set; }
        public SpinConnect_Result Result { get; set; }

        public SpinConnect_MSCLoyaltyCardResponse() { }

        public SpinConnect_MSCLoyaltyCardResponse(string message) {
            // Field 0 is not read; a message with fewer than four fields, or a non-numeric
            // terminal or result, throws.
            String[] items = message.Split(';');

            TerminalId = int.Parse(items[1]);
            CheckId = new SpinConnect_CheckId(items[2]);
            Result = (SpinConnect_Result)int.Parse(items[3]); 
        }

        public override string ToString() {
            return CreateMessage("301", TerminalId, CheckId, Result);
        }
    }
}
