/*
 * Redeems an amount from a stored value card against a check number.
 */
namespace TalbeDor.Business.Loyality
{
    using TalbeDor.DataAccess.Loyality;

    public interface ILoyalityConnection
    {
        StoredValueCard Redeem(string cardNumber, double amount, string currency, int checkNumber);
    }
}
