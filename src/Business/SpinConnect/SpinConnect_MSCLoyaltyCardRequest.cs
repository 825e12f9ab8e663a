/*
 * Models a loyalty card request holding check, type, amount, VAT and cash back data plus the
 * MSCTrack2 string. It converts to and from a semicolon-separated message with code "003".
 */
using System;

namespace TalbeDor.Business.SpinConnect
{
    public class SpinConnect_MSCLoyaltyCardRequest : SpinConnect_Message
    {
        public int TerminalId { get; set; }
        public SpinConnect_CheckId CheckId { get; set; }
        public SpinConnect_TransactionType Type { get; set; }
        public int CRCId { get; set; }
        public string Currency { get; set; }
        public double Amount { get; set; }
        public double VAT { get; set; }
        public double CashBack { get; set; }
        public string MSCTrack2 { get; set; }

        public SpinConnect_MSCLoyaltyCardRequest()
        {
        }

        public SpinConnect_MSCLoyaltyCardRequest(string message)
        {
            // Fields are positional from index 1, so a message needs at least ten parts. Amount,
            // VAT and cash back are divided by 100, so 1000 becomes 10.0. MSCTrack2 is kept as raw
            // text.
            var parts = message.Split(';');
            TerminalId = int.Parse(parts[1]);
            CheckId = new SpinConnect_CheckId(parts[2]);
            Type = (SpinConnect_TransactionType)char.Parse(parts[3]);
            CRCId = int.Parse(parts[4]);
            Currency = parts[5];
            Amount = double.Parse(parts[6]) / 100.0;
            VAT = double.Parse(parts[7]) / 100.0;
            CashBack = double.Parse(parts[8]) / 100.0;
            MSCTrack2 = parts[9];

        }

        public override string ToString()
        {
            // Writes fields in the order the constructor reads them, after the "003" code.
            return CreateMessage("003", TerminalId, CheckId, Type, CRCId, Currency, Amount, VAT, CashBack, MSCTrack2);
        }
    }
}
