namespace TalbeDor.Business.SpinConnect
{
    /// <summary>
    /// Each value is the ASCII code of the protocol letter in its comment, for example 80 is 'P'.
    /// </summary>
    public enum SpinConnect_TransactionType
    {
        CardPurchase = 80, //P
        CardRefund = 82, //R
        SignatureCardPurchase = 83, //S
        OfflineCardPurchase = 79, // O
        CardCancellation = 67, //C
        CashPurchase = 77, //M
        CashRefund = 66 //B
    }
}
