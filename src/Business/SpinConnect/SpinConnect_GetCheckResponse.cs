/*
 * Models a check response for one terminal and clerk, carrying the check id, result, transaction
 * type, amount, VAT and currency. It converts to and from a semicolon-separated message with code
 * "101".
 */
namespace TalbeDor.Business.SpinConnect
{
    public class SpinConnect_GetCheckResponse : SpinConnect_Message
    {
        public int TerminalId { get; set; }
        public int ClerkId { get; set; }
        public SpinConnect_CheckId CheckId { get; set; }
        public SpinConnect_Result Result { get; set; }
        public SpinConnect_TransactionType Type { get; set; }
        public double Amount { get; set; }
        public double VAT { get; set; }
        public string Currency { get; set; }

        public SpinConnect_GetCheckResponse()
        {
        }

        public SpinConnect_GetCheckResponse(string message)
        {
            // Positions 1 to 8 are fixed. The type part must be a single character. Amount and VAT
            // are sent in hundredths, so 2500 becomes 25.0.
            var parts = message.Split(';');
            TerminalId = int.Parse(parts[1]);
            ClerkId = int.Parse(parts[2]);
            CheckId = new SpinConnect_CheckId(parts[3]);
            Result = (SpinConnect_Result)int.Parse(parts[4]);
            Type = (SpinConnect_TransactionType)char.Parse(parts[5]);
            Amount = double.Parse(parts[6]) / 100.0;
            VAT = double.Parse(parts[7]) / 100.0;
            Currency = parts[8];
        }

        public override string ToString()
        {
            // Argument order matches the parsing indexes, so a parsed message keeps its layout
            // when written back.
            return CreateMessage("101", TerminalId, ClerkId, CheckId, Result, Type, Amount, VAT, Currency);
        }
    }
}
