namespace TalbeDor._SheardObjects.Observer
{
    /// <summary>
    /// Provides methods to Subscribe and Unsubscribe to the specified instance with a guid as id.
    /// </summary>
    public interface IObservableGuid
    {
        /// <summary>
        /// Subscribes the specified observer.
        /// </summary>
        /// <param name="observer">The observer.</param>
        void Subscribe(IObserverGuid observer);
        /// <summary>
        /// Unsubscribes the specified observer.
        /// </summary>
        /// <param name="observer">The observer.</param>
        void Unsubscribe(IObserverGuid observer);
    }
}
