namespace TalbeDor.Session.PaymentServ
{
    using System.ServiceModel;

    using _SharedObjects;
    using _SharedObjects.Payment;

    /// <summary>
    /// Represents TalbeDor Payment service.
    /// </summary>
    [ServiceContract(CallbackContract = typeof(IPaymentServiceCallback))]
    public interface IPaymentService
    {
        /// <summary>
        /// Subscribes a client to <see cref="PaymentService"/> instance as <see cref="IPaymentServiceCallback"/> instance.
        /// Calls it on every new Next/Menu/Completed event.
        /// </summary>
        [OperationContract (IsOneWay = true)]
        void Subscribe ();

        /// <summary>
        /// Unsubscribes a client from <see cref="PaymentService"/> instance as <see cref="IPaymentServiceCallback"/> instance.
        /// </summary>
        [OperationContract (IsOneWay = true)]
        void Unsubscribe ();

        /// <summary>
        /// Performs a Payment Terminal Administration Operation.
        /// </summary>
        /// <param name="id">
        /// Operation Id.
        /// Used for matching Next/Menu/Completed events with <see cref="Administration"/>.
        /// </param>
        /// <param name="terminalNumber">
        /// Payment Terminal number in Payment Servers List.
        /// </param>
        /// <param name="operation">
        /// Administration operation type to perform.
        /// </param>
        [OperationContract(IsOneWay = true)]
        void Administration(
            System.Guid id,
            int terminalNumber,
            AdministrationType operation);
            
        /// <summary>
        /// Performs a Payment Transaction.
        /// </summary>
        /// <param name="id">
        /// Operation Id.
        /// Used for matching Next/Menu/Completed events with <see cref="Transaction"/>.
        /// </param>
        /// <param name="terminalNumber">
        /// Payment Terminal number in Payment Servers List.
        /// </param>
        /// <param name="type">
        /// Transaction type.
        /// </param>
        /// <param name="initiative">
        /// Transaction initiative.
        /// </param>
        /// <param name="amount">
        /// Transaction amount.
        /// </param>
        [OperationContract(IsOneWay = true)]
        void Transaction (
            System.Guid id,
            int terminalNumber,
            TransactionType type,
            MerchantInitiative initiative,
            double amount,
            int forcedOffline);
            
        /// <summary>
        /// Aborts a Payment Operation.
        /// </summary>
        /// <param name="id">
        /// Operation Id.
        /// </param>
        /// <param name="terminalNumber">
        /// Payment Terminal number in Payment Servers List.
        /// </param>
        [OperationContract (IsOneWay = true)]
        void AbortOperation (
            System.Guid id,
            int terminalNumber);

        /// <summary>
        /// Sets menu result.
        /// </summary>
        /// <param name="id">
        /// Operation Id.
        /// </param>
        /// <param name="result">
        /// Menu result.
        /// </param>
        [OperationContract (IsOneWay = true)]
        void SetMenuResult (
            System.Guid id, 
            int terminalNumber, 
            int result);

        /// <summary>
        /// One-way like every operation here, so any result can only arrive through the callback
        /// contract.
        /// </summary>
        [OperationContract (IsOneWay = true)]
        void PrintCheck(
            System.Guid id,
            int printer,
            string[] lines);

        /// <summary>
        /// PostTransaction Trans_Payment
        /// </summary>
        /// <param name="emp_num"></param>
        /// <param name="rvc"></param>
        /// <param name="chk_num"></param>
        /// <param name="chk_seq"></param>
        /// <param name="tenderAmount"></param>
        /// <param name="tenderObjNum"></param>
        /// <param name="tenderAuth"></param>
        /// <param name="feeAmount"></param>
        /// <param name="feeObjNum"></param>
        /// <param name="gratuityAmount"></param>
        /// <param name="gratuityObjNum"></param>
        [OperationContract(IsOneWay = true)]
        void PostTransactions(
            System.Guid id,
            int printer,
            int emp_num,
            int rvc,
            int chk_num,
            int chk_seq,
            int order_type,
            double tenderAmount,
            int tenderObjNum,
            int tenderAuth,
            double feeAmount,
            int feeObjNum,
            double gratuityAmount,
            int gratuityObjNum);

        /// <summary>
        /// SaveToken
        /// </summary>
        /// <param name="emp_num"></param>
        /// <param name="rvc"></param>
        /// <param name="chk_num"></param>
        /// <param name="chk_seq"></param>
        /// <param name="tokenData"></param>
        /// <param name="tokenId"></param>
        [OperationContract(IsOneWay = true)]
        void SaveToken(
            System.Guid id,
            int printer,
            int emp_num,
            int rvc,
            int chk_num,
            int chk_seq,
            byte[] tokenData,
            string tokenId);
    }

    /// <summary>
    /// Represents a TalbeDor Payment service client.
    /// </summary>
    [ServiceContract]
    public interface IPaymentServiceCallback
    {
        /// <summary>
        /// Invokes <see cref="PaymentService"/> callback with informational message.
        /// </summary>
        /// <param name="id">
        /// Operation Id.
        /// </param>
        /// <param name="value">
        /// Text Message.
        /// </param>
        [OperationContract (IsOneWay = true)]
        void OnNext (System.Guid id, string value);

        /// <summary>
        /// Invokes <see cref="PaymentService"/> callback.
        /// </summary>
        /// <param name="id">
        /// Operation Id.
        /// </param>
        [OperationContract (IsOneWay = true)]
        void OnProgress (System.Guid id);

        /// <summary>
        /// Invokes <see cref="PaymentService"/> callback with Quantum Menu.
        /// </summary>
        /// <param name="id">
        /// Operation Id.
        /// </param>
        /// <param name="content">
        /// Menu lines.
        /// </param>
        /// <param name="options">
        /// Menu options.
        /// </param>
        [OperationContract (IsOneWay = true)]
        void OnMenu (System.Guid id, string[] content, string[] options);

        /// <summary>
        /// Invokes <see cref="PaymentService"/> callback with Quantum receipt lines.
        /// </summary>
        /// <param name="id">
        /// Operation Id.
        /// </param>
        /// <param name="lines">
        /// Receipt Lines.
        /// </param>
        [OperationContract (IsOneWay = true)]
        void OnPrint (System.Guid id, string[] lines);

        /// <summary>
        /// Invokes <see cref="PaymentService"/> callback with operation result.
        /// </summary>
        /// <param name="id">
        /// Operation Id.
        /// </param>
        /// <param name="response">
        /// Operation response.
        /// </param>
        [OperationContract (IsOneWay = true)]
        void OnCompleted (System.Guid id, PaymentResponse response);
    }
}
