/*
 * Hands each new Timer the same time provider and worker queue it received at construction, and
 * rejects null for either up front. The factory holds no resources of its own, so disposing it
 * does nothing and leaves the timers it created untouched.
 */
namespace Cyrodor.UI.Core.API.Utils.Time
{
    using System;
    using Threading;

    public class TimerFactory : ITimerFactory
    {
        private readonly ISystemTimeProvider timeProvider;

        private readonly IWorkerThreadQueue workerThreadQueue;

        public TimerFactory(ISystemTimeProvider timeProvider, IWorkerThreadQueue workerThreadQueue)
        {
            this.timeProvider = timeProvider ?? throw new ArgumentNullException(nameof(timeProvider));
            this.workerThreadQueue = workerThreadQueue ?? throw new ArgumentNullException(nameof(workerThreadQueue));
        }

        public ITimer CreateTimer()
        {
            return new Timer(timeProvider, workerThreadQueue);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing) { }
    }
}
