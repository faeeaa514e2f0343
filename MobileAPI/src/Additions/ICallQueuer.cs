using System;

namespace MobileAPI.Additions
{
    /// <summary>
    /// Collects items and sends them in batches.
    /// </summary>
    public interface ICallQueuer<T>
    {
        /// <summary>
        /// Queues the item; the callback, if any, gets null once it is sent, or the error that
        /// stopped it.
        /// </summary>
        void AddToQueue(T data, Action<Exception> callback);
    }
}
