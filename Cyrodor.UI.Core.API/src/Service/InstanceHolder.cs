using System;
using System.Collections.Generic;

namespace Cyrodor.UI.Core.API.Service
{
    /// <summary>
    /// Collects disposable singleton services and disposes them together.
    /// </summary>
    public class InstanceHolder : IDisposable
    {
        private readonly List<IDisposable> disposableList = new List<IDisposable>();

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Returns the instance unchanged; it is tracked only when T is not registered as a
        /// singleton (the container keeps those for the whole app) and implements IDisposable.
        /// </summary>
        public T Hold<T>(T instance) where T : class
        {
            var disposable = instance as IDisposable;
            if (instance == null)
            {
                throw new ArgumentNullException(nameof(T));
            }

            if (ServiceLocator.GetServiceScope(typeof(T)) != Scope.Singleton && disposable != null)
            {
                // An instance is held only once so it cannot be disposed twice.
                if (disposableList.Contains(disposable))
                {
                    throw new InvalidOperationException("InstanceHolder should not hold two copies of the same instance");
                }
                disposableList.Add(disposable);
            }
            return instance;
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!disposing)
            {
                return;
            }

            foreach (var disposable in disposableList)
            {
                disposable.Dispose();
            }
            disposableList.Clear();
        }
    }
}
