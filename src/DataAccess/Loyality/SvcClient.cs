/*
 * Answers loyalty requests locally from the requested amount alone. Amounts below 100 get an
 * approval with fixed card, balance and authorization values, and all others get a decline.
 */
using TalbeDor._SharedObjects.Payment;

namespace TalbeDor.DataAccess.Loyality
{
    public class SvcClient
    {

        private int port;
        private string host;

        public SvcClient(string host, int port)
        {
            this.host = host;
            this.port = port;
        }

        /// <summary>
        /// request.Amount is text parsed with decimal.Parse, so a non-numeric amount throws
        /// FormatException. Example: "99.99" is approved and echoed back as Amount, while "100" is
        /// declined with status "D" and no other fields.
        /// </summary>
        public LoyalityResponse ProcessRequest(LoyalityRequest request)
        {
            if ( decimal.Parse(request.Amount) < 100M )
                return  new LoyalityResponse
                {
                    StatusCode = "A",
                    StatusMessage = "Transaction completed",
                    Currency = "DKK",
                    Amount = request.Amount,
                    CardId = "ICARE",
                    ProgramId = "Local Card",
                    CardNumber = "92081038",
                    TransactionId = "20130901195212",
                    AuthorizationCode = "123456",
                    CurrentBalance = "125.00",
                    PosItemNumber = "105"
                };
            else
                return new LoyalityResponse { StatusCode = "D", StatusMessage = "Exceeds transaction limit" };
        }
    }
}
