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
                // VAT is always 25% of TotalDue, so 100.00 gives 25.00.
                return TotalDue * 0.25;
            }
        }

        public string Currency = "DKK";
        public string CheckId;
        public int CheckSeq;
        public short OrderType;
    }
}
