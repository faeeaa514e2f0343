/*
 * Extends System.IServiceProvider with a lookup of a service's registered Scope, by generic
 * argument or by Type.
 */
using System;

namespace Cyrodor.UI.Core.API.Service
{
    using IServiceProvider = System.IServiceProvider;

    public interface IMyServiceProvider : IServiceProvider
    {
        Scope GetServiceScope<TService>() where TService : class;
        Scope GetServiceScope(Type serviceType);
    }
}
