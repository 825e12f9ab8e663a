using TalbeDor._SharedObjects.Payment;

namespace TalbeDor._SheardObjects.Observer
{
    /// <summary>
    /// Provides methodes as an Observer.
    /// </summary>
    public interface IObserver
    {
        /// <summary>
        /// Called when a terminal response with a message is received.
        /// </summary>
        /// <param name="value">The response message.</param>
        void OnNext(string value);
        /// <summary>
        /// Called when the terminal is waiting a customer action.
        /// </summary>
        void OnProgress();
        /// <summary>
        /// Called when the terminal is waiting for a menu input.
        /// </summary>
        /// <param name="content">The content.</param>
        /// <param name="options">The options.</param>
        void OnMenu(string[] content, string[] options);
        /// <summary>
        /// Called when the terminal new text print is printed.
        /// </summary>
        /// <param name="lines">The text lines to print.</param>
        void OnPrint(string[] lines);
        /// <summary>
        /// Called when processing is completed.
        /// </summary>
        /// <param name="response">The response message.</param>
        void OnCompleted(PaymentResponse response);
    }
}
