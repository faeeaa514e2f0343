/*
 * Gives static access to a single service provider, which must be installed with
 * SetServiceProvider before any lookup. Service lookups and scope queries then forward to it, and
 * both throw InvalidOperationException until a provider is set.
 */
using System;

namespace Cyrodor.UI.Core.API.Service
{
    public static class ServiceLocator
    {
        static IMyServiceProvider _provider;
        public static T GetService<T>(Type serviceType) where T : class
        {
            if (_provider == null)
            {
                throw new InvalidOperationException("SetServiceProvider must be invoked before ServiceLocator is used.");
            }
            // A null from the provider passes through the cast, while an object not assignable to
            // T throws InvalidCastException.
            return (T)_provider.GetService(serviceType);
        }
        public static T GetService<T>() where T : class
        {
            return GetService<T>(typeof(T));
        }
        public static Scope GetServiceScope<T>() where T : class
        {
            return GetServiceScope(typeof(T));
        }
        public static Scope GetServiceScope(Type serviceType)
        {
            if (_provider == null)
            {
                throw new InvalidOperationException("SetServiceProvider must be invoked before ServiceLocator is used.");
            }
            return _provider.GetServiceScope(serviceType);
        }
        public static void SetServiceProvider(IMyServiceProvider serviceProvider)
        {
            // Replaces any earlier provider, and passing null makes later lookups throw again.
            _provider = serviceProvider;
        }
    }
}
