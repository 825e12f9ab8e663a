/*
 * Check-result message for a terminal, built either from fields or by parsing a
 * semicolon-separated string. ToString turns it back into text with code 201.
 */
namespace TalbeDor.Business.SpinConnect
{
    public class SpinConnect_CheckResultResponse : SpinConnect_Message
    {
        public int TerminalId { get; set; }
        public SpinConnect_CheckId CheckId { get; set; }
        public SpinConnect_Result Result { get; set; }
        public string CashReceipt { get; set; }
        public string CheckReceipt { get; set; }

        public SpinConnect_CheckResultResponse()
        {
        }

        public SpinConnect_CheckResultResponse(string message)
        {
            // Needs at least six fields, and field 0 is ignored. Non-numeric terminal or result
            // fields make int.Parse throw. For example, a result field of "10" gives BillFound.
            string[] parts = message.Split(';');            
            TerminalId = int.Parse(parts[1]);
            CheckId = new SpinConnect_CheckId(parts[2]);
            Result = (SpinConnect_Result)int.Parse(parts[3]);
            CashReceipt = parts[4];
            CheckReceipt = parts[5];
        }

        public override string ToString()
        {
            return CreateMessage("201", TerminalId, CheckId, Result, CashReceipt, CheckReceipt);
        }
    }
}
