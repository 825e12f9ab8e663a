/*
 * Wraps one payment terminal connection, chosen once from the merchant setting, and forwards every
 * terminal operation and observer subscription to it unchanged. Callers such as AppStarter can
 * therefore treat demo and real terminals alike.
 */
namespace TalbeDor.Business.PaymentConnection
{
    using System;
    using TalbeDor._SharedObjects.Payment;
    using TalbeDor._SheardObjects.Observer;
    using TalbeDor._SheardObjects.Settings;

    /// <summary>
    /// A terminal on a COM port or a TCP address, of the configured merchant: the demo terminal or
    /// the Point Flex driver. Every call and subscription is handed on to it.
    /// </summary>
    public class PaymentConnection : IPaymentConnection, IObservableGuid
    {
        #region Fields
        /// <summary>
        /// Set once in the constructor and never replaced.
        /// </summary>
        private IPaymentConnection connection;
        #endregion

        #region Constructor
        /// <summary>
        /// ipComPort is a COM port name or an IP address, and portBaud is the matching baud rate or
        /// TCP port; the demo connection ignores both.
        /// </summary>
        public PaymentConnection(string ipComPort, int portBaud)
        {
            if ((Merchants)Settings.Instance.Merchant == Merchants.DEMO)
                connection = new DemoPaymentConnection();
            else
                connection = new FlxPaymentConnection(ipComPort, portBaud, "flxdrv.dll");
        }
        #endregion

        #region IPaymentConnection
        public void Administration(Guid id, AdministrationType administrationType)
        {
            connection.Administration(id, administrationType);
        }

        public void Transaction(Guid id, TransactionType type, MerchantInitiative initiative, double amount, int offlineAuth)
        {
            connection.Transaction(id, type, initiative, amount, offlineAuth);
        }

        public void SetMenuResult(Guid id, int menuResult)
        {
            connection.SetMenuResult(id, menuResult);
        }

        public void AbortOperation(Guid id)
        {
            connection.AbortOperation(id);
        }
        #endregion

        #region IObservableGuid
        /// <summary>
        /// The wrapped connection must implement IObservableGuid, otherwise the cast throws
        /// InvalidCastException at subscription time.
        /// </summary>
        public void Subscribe(IObserverGuid observer)
        {
            ((IObservableGuid)connection).Subscribe(observer);
        }

        public void Unsubscribe(IObserverGuid observer)
        {
            ((IObservableGuid)connection).Unsubscribe(observer);
        }
        #endregion
    }
}
