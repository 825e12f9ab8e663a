using System;
using TalbeDor._SharedObjects.Payment;

namespace TalbeDor._SheardObjects.Observer
{
    /// <summary>
    /// Provides methodes as an Observer with a guid as id.
    /// </summary>
    public interface IObserverGuid
    {
        /// <summary>
        /// Called when a terminal response with a message is received.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <param name="value">The response message.</param>
        void OnNext(Guid id, string value);
        /// <summary>
        /// Called when the terminal is waiting a customer action.
        /// </summary>
        /// <param name="id">The identifier.</param>
        void OnProgress(Guid id);
        /// <summary>
        /// Called when the terminal is waiting for a menu input.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <param name="content">The content.</param>
        /// <param name="options">The options.</param>
        void OnMenu(Guid id, string[] content, string[] options);
        /// <summary>
        /// Called when the terminal new text print is printed.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <param name="lines">The lines.</param>
        void OnPrint(Guid id, string[] lines);
        /// <summary>
        /// Called when processing is completed.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <param name="response">The response message.</param>
        void OnCompleted(Guid id, PaymentResponse response);
    }
}
