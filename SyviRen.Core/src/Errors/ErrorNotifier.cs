/*
 * Forwards each Error given to NotifyError to the OnError subscribers, skipping a handler that is
 * already subscribed.
 */
using Communication.Galaxie;
using Communication.Galaxie.Model;
using System;
using System.Linq;

namespace SyviRen.Core.Errors
{
    class ErrorNotifier : IErrorNotifier
    {
        public event Action<Error> OnError
        {
            add
            {
                // A handler already in the invocation list is not added again, so subscribing
                // twice still gives one call per error.
                if (!onError.GetInvocationList().Contains(value))
                {
                    onError += value;
                }
            }
            remove
            {
                onError -= value;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public void NotifyError(Error error)
        {
            onError(error);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Drops every subscriber by resetting to a no-op, so later NotifyError calls do
                // nothing.
                onError = (_) => { };
            }
        }

        /// <summary>
        /// Starts as a no-op so NotifyError can invoke it with no subscribers.
        /// </summary>
        private Action<Error> onError = (_) => { };
    }
}
