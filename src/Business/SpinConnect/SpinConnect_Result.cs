/*
 * Result codes carried in messages. The values are explicit and have gaps. Casting a parsed number
 * outside this list still succeeds without error.
 */
namespace TalbeDor.Business.SpinConnect
{
    public enum SpinConnect_Result
    {
        Approved = 0,
        Declined = 1,
        SyntaxError = 2,
        BillFound = 10,
        BillLockedByAnotherTerminal = 11,
        BillIsntReady = 12,
        UnknownTerminalId = 13,
        UnknownBill = 14,
        ApprovedLoyalityCard = 16,
        DeclinedLoyalityCard = 17,
        NoMoreTransaction = 20,
        NewTransactionOnSameWaiter = 21,
        NewTransactionOnSameCheck = 22,
        EndOfDay= 23,
        CrcError = 30,
        StartEndOfDay = 40,
        StartCleanTerminal = 41
    }
}
