/*
 * Holds a stored value card's number and balance, together with the status, message, amount and
 * authorization code of the last redemption made on it.
 */
namespace TalbeDor.DataAccess.Loyality
{
    public class StoredValueCard
    {
        public string CardNumber { get; set; }
        public bool Status { get; set; }
        public double CurrentBalance { get; set; }
        public string AuthCode { get; set; }
        public string StatusMessage { get; set; }
        public double Amount { get; set; }
    }
}
