using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Polly;

namespace MobileAPI.Additions
{
    /// <summary>
    /// Sends queued items in batches: the first batch goes CallFrequencyMillis after an item
    /// arrives at an idle queue, further batches follow at once while items remain. A failed
    /// batch is put back at the front and tried again after the next wait, or, without
    /// PutBackLogInQueueOnFailure, dropped with its callbacks told the error.
    /// </summary>
    public class CallQueuer<T> : ICallQueuer<T>
    {
        private readonly List<KeyValuePair<T, Action<Exception>>> queue = new List<KeyValuePair<T, Action<Exception>>>();
        private bool sending;

        /// <summary>
        /// Wait in milliseconds before a batch is sent.
        /// </summary>
        public int CallFrequencyMillis { get; set; }

        /// <summary>
        /// Most items sent in one batch.
        /// </summary>
        public int MaxDataToSend { get; set; } = int.MaxValue;

        /// <summary>
        /// Sends one batch; a faulted task or an exception means the batch failed.
        /// </summary>
        public Func<List<T>, Task> Call { get; set; }

        /// <summary>
        /// Policy each batch is sent under; null sends it once.
        /// </summary>
        public AsyncPolicy RetryPolicy { get; set; }

        /// <summary>
        /// Whether a failed batch goes back to the queue.
        /// </summary>
        public bool PutBackLogInQueueOnFailure { get; set; } = true;

        /// <inheritdoc/>
        public void AddToQueue(T data, Action<Exception> callback)
        {
            lock (queue)
            {
                queue.Add(new KeyValuePair<T, Action<Exception>>(data, callback));
                if (sending)
                    return;
                sending = true;
            }
            _ = SendLoopAsync();
        }

        private async Task SendLoopAsync()
        {
            while (true)
            {
                await Task.Delay(CallFrequencyMillis).ConfigureAwait(false);
                List<KeyValuePair<T, Action<Exception>>> batch;
                do
                {
                    lock (queue)
                    {
                        if (queue.Count == 0)
                        {
                            sending = false;
                            return;
                        }
                        batch = queue.GetRange(0, Math.Min(queue.Count, MaxDataToSend));
                        queue.RemoveRange(0, batch.Count);
                    }
                }
                while (await SendAsync(batch).ConfigureAwait(false));
            }
        }

        private async Task<bool> SendAsync(List<KeyValuePair<T, Action<Exception>>> batch)
        {
            var dataList = batch.Select(item => item.Key).ToList();
            Exception error = null;
            try
            {
                if (RetryPolicy == null)
                    await Call(dataList).ConfigureAwait(false);
                else
                    await RetryPolicy.ExecuteAsync(() => Call(dataList)).ConfigureAwait(false);
            }
            catch (Exception e)
            {
                error = e;
            }

            if (error != null && PutBackLogInQueueOnFailure)
            {
                lock (queue)
                {
                    queue.InsertRange(0, batch);
                }
                return false;
            }

            foreach (var item in batch)
                item.Value?.Invoke(error);
            return error == null;
        }
    }
}
