namespace TalbeDor.Session.PosConnect
{
    using _SharedObjects.Database;
    using _SharedObjects.Payment;
    
    using System.CodeDom.Compiler;
    
    public interface PosConnection
    {
        /// <summary>
        /// Gets open checks data by table number.
        /// </summary>
        /// <param name="tableNumber">Target Table Number.</param>
        /// <returns>Opened Check Data.</returns>
        /// <exception cref="PosConnectionDataException">
        /// - Invalid Table Number.
        /// - Table is Empty.
        /// - Some Expections was Thrown while Executing Query.
        /// </exception>
        Check[] GetOpenChecksByTable (int tableNumber);

        /// <summary>
        /// Gets open checks data by check number.
        /// </summary>
        /// <param name="checkNumber">Target Check Number.</param>
        /// <returns>Opened Check Data.</returns>
        /// <exception cref="PosConnectionDataException">
        /// - Invalid Check Number.
        /// - Some Expections was Thrown while Executing Query.
        /// </exception>
        Check[] GetOpenChecksByCheckNumber (int checkNumber);

        /// <summary>
        /// Gets open checks data by employee number.
        /// </summary>
        /// <param name="employee">Target Employee Number.</param>
        /// <returns>Opened Check Data.</returns>
        /// <exception cref="PosConnectionDataException">
        /// - Invalid Employee Number.
        /// - Some Expections was Thrown while Executing Query.
        /// </exception>
        
        Check[] GetOpenChecksByEmployee (int employee);
	 Check GetOpenCheckByCheckNumberAndRvc(int checkNumber, int rvcId, bool checkForAutoDiscount, int terminalId);

        /// <summary>
        /// Gets employee data.
        /// </summary>
        /// <param name="identifier">
        /// Employee Identifier.
        /// </param>
        /// <param name="value">
        /// Target Value.
        /// I.e. Employee Card Number. 
        /// </param>
        /// <returns>Employee Data.</returns>
        /// <exception cref="PosConnectionDataException">
        /// - Some Expections was Thrown while Executing Query.
        /// </exception>
        Employee GetEmployee (EmployeeIdentifier identifier, int value);
        
        void SetCheckOpenOnWS(int checkNumber,int rvcId, bool open,int terminalId);
        /// <summary>
        /// PostTransaction Trans_Payment
        /// </summary>
        /// <param name="checkNumber"></param>
        /// <param name="tenderAmount"></param>
        /// <param name="cardNumber"></param>
        /// <param name="rvcId"></param>
        /// <param name="employeeNumber"></param>
        /// <param name="crcId"></param>
        /// <param name="type"></param>
        /// <param name="fee"></param>
        /// <param name="extra"></param>
	 string[] PostTransaction(ref double totalDue, int checkNumber, double tenderAmount, string cardNumber, int rvcId, int employeeNumber, int crcId, PaymentType type, double fee, double extra,int terminalId);
    }
}
