/*
 * Contract for a payment terminal link: administration, transactions, menu answers and aborts,
 * each tied to an operation Guid.
 */
namespace TalbeDor.Business.PaymentConnection
{
    using System;
    using _SharedObjects.Payment;

    public interface IPaymentConnection
    {
        void Administration(Guid id, AdministrationType administrationType);
        void Transaction(Guid id, TransactionType type, MerchantInitiative initiative, double amount, int offlineAuth);
        void SetMenuResult(Guid id, int menuResult);
        void AbortOperation(Guid id);
    }
}
