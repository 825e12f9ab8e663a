using System;

namespace TalbeDor._SharedObjects.Database
{
    /// <summary>
    /// Check data read for the point-of-sale.
    /// </summary>
    public class Check
    {
        public int CheckNumber;
        public int Employee;
        public double TotalDue;
        public int TableNumber;
        public int TableGroup;
        public bool Open;
        public bool OpenOnWS;
        public int RvcId;

        public double Vat
        {
            get
            {
                // TotalDue is the gross amount and VAT is 25% of the net, so a fifth of it: 100.00 gives 20.00.
                return Math.Round(TotalDue * 0.2, 2);
            }
        }

        public string Currency = "DKK";
        public string CheckId;
        public int CheckSeq;
        public short OrderType;
    }
}
