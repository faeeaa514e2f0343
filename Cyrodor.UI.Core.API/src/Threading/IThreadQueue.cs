using System;

namespace Cyrodor.UI.Core.API.Threading
{
    /// <summary>
    /// Message queue bound to a thread identified by ThreadId.
    /// </summary>
    public interface IThreadQueue : IDisposable
    {
        int ThreadId { get; }

        /// <summary>
        /// Sends the specified action to the message queue
        /// </summary>
        /// <param name="action">Action.</param>
        void Call(Action action);

        /// <summary>
        /// Cancel takes the same Action instance that was queued.
        /// </summary>
        void Cancel(Action action);

        /// <summary>
        /// Reports whether the caller is on this queue's thread.
        /// </summary>
        bool IsOnSameThread();

        /// <summary>
        /// Posts the specified action to the message queue
        /// </summary>
        /// <param name="action">Action.</param>
        void Post(Action action);

        /// <summary>
        /// The delay is in milliseconds, as a long.
        /// </summary>
        void PostDelayed(Action action, long delayInMs);
    }
}
