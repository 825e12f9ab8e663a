using TalbeDor._SharedObjects.Payment;

namespace TalbeDor._SheardObjects.Observer
{
    /// <summary>
    /// Provides methods to Subscribe and Unsubscribe to the specified instance..
    /// </summary>
    public interface IObservable
    {
        /// <summary>
        /// Subscribes the specified observer.
        /// </summary>
        /// <param name="observer">The observer.</param>
        void Subscribe(IObserver observer);
        /// <summary>
        /// Unsubscribes the specified observer.
        /// </summary>
        /// <param name="observer">The observer.</param>
        void Unsubscribe(IObserver observer);
    }
}
