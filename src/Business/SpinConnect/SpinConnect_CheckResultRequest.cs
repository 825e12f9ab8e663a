/*
 * Models a check result message with terminal, check, result, amounts, card and batch data, and
 * converts it to and from a semicolon-separated text form. The parsing constructor reads each
 * field from a fixed position. It turns amounts sent in hundredths into decimal values. ToString
 * passes the same fields, led by the code "002", to the inherited CreateMessage.
 */
using System;

namespace TalbeDor.Business.SpinConnect
{
    public class SpinConnect_CheckResultRequest : SpinConnect_Message
    {
        public int TerminalId { get; set; }
        public SpinConnect_CheckId CheckId { get; set; }
        public SpinConnect_Result Result { get; set; }
        public SpinConnect_TransactionType Type { get; set; }
        public double Amount { get; set; }
        public double VAT { get; set; }
        public string Currency { get; set; }
        public double AmountDcc { get; set; }
        public double Fee { get; set; }
        public double FeeDcc { get; set; }
        public double Extra { get; set; }
        public double ExtraDcc { get; set; }
        public string MaskedPan { get; set; }
        public string Asw1Asw2 { get; set; }
        public string CurrencyDcc { get; set; }
        public int CRCId { get; set; }
        public string BatchId { get; set; }
        public double CashBack { get; set; }
        public string PSAMId { get; set; }
        public string STAN { get; set; }
        public string CondtionCode { get; set; }
        public int ClerkId { get; set; }

        public SpinConnect_CheckResultRequest()
        {
        }

        public SpinConnect_CheckResultRequest(string message)
        {
            // Index 0 is not read, and ToString writes its "002" code first. Indexes 1 to 22 are
            // fixed fields, so a message with fewer than 23 parts throws IndexOutOfRangeException.
            // A malformed number throws FormatException.
            var parts = message.Split(';');
            TerminalId = int.Parse(parts[1]);
            CheckId = new SpinConnect_CheckId(parts[2]);
            // The transaction type is one character cast to the enum, so this part must be exactly
            // one character long or char.Parse throws.
            Type = (SpinConnect_TransactionType)char.Parse(parts[3]);
            Result = (SpinConnect_Result)int.Parse(parts[4]);
            Asw1Asw2 = parts[5];
            CRCId = int.Parse(parts[6]);
            MaskedPan = parts[7];
            Currency = parts[8];
            // Amounts arrive in hundredths: a part of 12550 becomes 125.5. double.Parse follows
            // the current culture, so the sender's digits must match it.
            Amount = double.Parse(parts[9]) / 100.0;
            BatchId = parts[10];
            Fee = double.Parse(parts[11]) / 100.0;
            VAT = double.Parse(parts[12]) / 100.0;
            Extra = double.Parse(parts[13]) / 100.0;
            CashBack = double.Parse(parts[14]) / 100.0;
            CurrencyDcc = parts[15];
            AmountDcc = double.Parse(parts[16]) / 100.0;
            FeeDcc = double.Parse(parts[17]) / 100.0;
            ExtraDcc = double.Parse(parts[18]) / 100.0;
            PSAMId = parts[19];
            STAN = parts[20];
            CondtionCode = parts[21];
            ClerkId = int.Parse(parts[22]);
        }

        public override string ToString()
        {
            // Arguments follow the constructor's indexes 1 to 22 in the same order, so each parsed
            // field goes back to its own position.
            return CreateMessage("002", TerminalId, CheckId, Type, Result, Asw1Asw2, CRCId, MaskedPan, Currency, Amount, BatchId, Fee, VAT, Extra, CashBack, CurrencyDcc, AmountDcc, FeeDcc, ExtraDcc, PSAMId, STAN, CondtionCode, ClerkId);

        }
    }
}
