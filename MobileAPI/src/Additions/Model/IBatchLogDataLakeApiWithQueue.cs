using System;
using MobileAPI.Client;

namespace MobileAPI.Additions.Model
{
    /// <summary>
    /// Batch log API that queues app events and sends them in batches.
    /// </summary>
    public interface IBatchLogDataLakeApiWithQueue : IApiAccessor
    {
        /// <summary>
        /// Queues the event; the callback gets null once it is sent, or the error that stopped it.
        /// </summary>
        void QueueLog(DataLakeLog dataLakeLog, Action<Exception> callback = null);
    }
}
