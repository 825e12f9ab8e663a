/*
 * Parses the application fields of an IslMessage into a payment request, reading enums and numbers
 * from the fixed positions 1 to 10 of ApplicationData.
 */
using TalbeDor._SharedObjects.Payment;
using System;

namespace TalbeDor.Session.SimService {

    public class SimPaymentRequest {

        public SimPaymentRequest(IslMessage islMessage) {
            var data = islMessage.ApplicationData;
            WorkstationNumber = islMessage.PosUwsNumber;
            // Entry 0 is not read. A list shorter than 11 entries, or a field that is not numeric,
            // makes the constructor throw.
            Operation = (Operation)Int32.Parse(data[1]);
            AdministrationType = (AdministrationType)Int32.Parse(data[2]);
            TransactionType = (TransactionType)Int32.Parse(data[3]);
            MerchantInitiative = (MerchantInitiative)Int32.Parse(data[4]);
            CheckNumber = Int32.Parse(data[5]);
            TerminalNumber = Int32.Parse(data[6]);
            // Amounts arrive in hundredths and lose any minus sign: "-1250" becomes 12.5.
            TotalDue = Int32.Parse(data[7].Replace("-", "")) / 100.0;
            Amount = Int32.Parse(data[8].Replace("-", "")) / 100.0;
            OfflineAuth = Int32.Parse(data[9]);
            MenuResult = Int32.Parse(data[10]);
        }

        public Operation Operation { get; set; }
        public AdministrationType AdministrationType { get; set; }
        public TransactionType TransactionType { get; set; }
        public MerchantInitiative MerchantInitiative { get; set; }
        public int WorkstationNumber { get; set; }
        public int CheckNumber { get; set; }
        public int TerminalNumber { get; set; }
        public double TotalDue { get; set; }
        public double Amount { get; set; }
        public int OfflineAuth { get; set; }
        public int MenuResult { get; set; }
        /// <summary>
        /// Combines workstation and terminal: workstation 3 and terminal 1 give "3-1".
        /// </summary>
        public string Identifier { get { return String.Format("{0}-{1}", WorkstationNumber, TerminalNumber); } }
    }
}
