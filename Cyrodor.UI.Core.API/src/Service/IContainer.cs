/*
 * Dependency injection container: services are registered by implementation type, factory or
 * condition, each as transient or singleton with transient as the default, can get initializers
 * and dynamic registrations, and are resolved through GetService or the inherited service
 * provider. Verify checks the registrations as a whole.
 */
using System;

namespace Cyrodor.UI.Core.API.Service
{
    public enum Scope
    {
        Transient,
        Singleton
    }

    public interface IContainer: IMyServiceProvider
    {
        void AddDynamicRegistration<TService>();
        void AddInitializer<TService>(Action<TService> initializer);
        T GetService<T>() where T : class;
        void Register<TService, TImplementation>(Scope scope = Scope.Transient)
            where TService : class
            where TImplementation : class, TService;
        void Register<TService>(Func<TService> factory, Scope scope = Scope.Transient)
            where TService : class;
        void Register<TService>(Scope scope = Scope.Transient)
            where TService : class;
        /// <summary>
        /// Two conditional overloads exist: one keyed by a condition type, the other by a predicate
        /// over a Type, both with the same scope default.
        /// </summary>
        void RegisterConditional<TCondition, TService, TImplementation>(Scope scope = Scope.Transient)
            where TService : class where TImplementation : class, TService;
        void RegisterConditional<TService, TImplementation>(Func<Type, bool> predicate, Scope scope = Scope.Transient)
            where TService : class where TImplementation : class, TService;
        void Verify();
    }
}
