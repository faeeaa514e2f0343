/*
 * Wraps a SimpleInjector container behind IContainer and maps Scope to the Singleton or Transient
 * lifestyle. When the options allow verification, every registration and initializer is mirrored
 * into a second test container. Verify checks the object graph there and then discards that
 * container, so it never resolves anything from the main container. Unregistered types assignable
 * to a base added through AddDynamicRegistration are created on demand as transients. Every
 * registration built here has the same two diagnostic warnings suppressed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using SimpleInjector;
using SimpleInjector.Advanced;
using SimpleInjector.Diagnostics;

namespace Cyrodor.UI.Core.API.Service
{
    public class SimpleContainer : IContainer
    {
        public SimpleContainer() : this(new SimpleContainerOptions()) { }
        /// <summary>
        /// The container that GetService resolves from; it is normally wrappedContainer and points
        /// at testContainer only while Verify runs.
        /// </summary>
        Container serviceContainer;
        /// <summary>
        /// Base types whose unregistered assignable types are resolved on demand by
        /// OnResolveUnregisteredType.
        /// </summary>
        readonly IList<TypeInfo> dynamicRegistrationTypes = new List<TypeInfo>();
        readonly Container wrappedContainer = new Container();
        /// <summary>
        /// Present only when AllowVerify was set and until Verify runs; once it is null, later
        /// registrations skip mirroring.
        /// </summary>
        Container testContainer;
        public SimpleContainer(SimpleContainerOptions options)
        {
            InitContainerOptions(wrappedContainer, options);
            if (options.AllowVerify)
            {
                testContainer = new Container();
                InitContainerOptions(testContainer, options);
            }
            // Only the main container handles unregistered types through dynamic registrations.
            this.wrappedContainer.ResolveUnregisteredType += OnResolveUnregisteredType;
            this.serviceContainer = wrappedContainer;
        }
        public void AddDynamicRegistration<TService>()
        {
            TypeInfo serviceTypeInfo = typeof(TService).GetTypeInfo();
            // For a base B and a derived D: with B already added, adding B or D throws, but adding
            // B after D succeeds, because only existing types assignable from the new one are
            // checked.
            var convertableType = dynamicRegistrationTypes.FirstOrDefault(t => t.IsAssignableFrom(serviceTypeInfo));
            if (convertableType != null)
            {
                throw new ArgumentException($"The container already contains a dynamic registration Type ({convertableType.Name}) that is identical, or more generic than the Type passed ({serviceTypeInfo.Name}).");
            }
            dynamicRegistrationTypes.Add(serviceTypeInfo);
        }
        public void AddInitializer<TService>(Action<TService> initializer)
        {
            if (initializer == null)
                throw new ArgumentNullException(nameof(initializer));
            TypeInfo serviceTypeInfo = typeof(TService).GetTypeInfo();
            // The predicate limits the initializer to registrations whose implementation type is
            // assignable to TService, which is what keeps the cast in the action valid.
            wrappedContainer.RegisterInitializer((InstanceInitializationData data) => { initializer((TService)data.Instance); }, (context) => serviceTypeInfo.IsAssignableFrom(context.Registration.ImplementationType.GetTypeInfo()));
            testContainer?.RegisterInitializer((InstanceInitializationData data) => { initializer((TService)data.Instance); }, (context) => serviceTypeInfo.IsAssignableFrom(context.Registration.ImplementationType.GetTypeInfo()));
        }
        public object GetService(Type serviceType)
        {
            return serviceContainer.GetInstance(serviceType);
        }
        public TService GetService<TService>() where TService : class
        {
            return serviceContainer.GetInstance<TService>();
        }
        public Scope GetServiceScope<TService>() where TService : class
        {
            return GetServiceScope(typeof(TService));
        }
        public Scope GetServiceScope(Type serviceType)
        {
            // A null registration, or any lifestyle other than singleton, reports Transient.
            return (wrappedContainer.GetRegistration(serviceType)?.Registration.Lifestyle?.Name == Lifestyle.Singleton.Name) ? Scope.Singleton : Scope.Transient;
        }
        public void Register<TService, TImplementation>(Scope scope = Scope.Transient)
                where TService : class
                where TImplementation : class, TService
        {
            Lifestyle lifestyle = ScopeToLifestyle(scope);
            // Each container gets its own Registration, built against that container.
            Registration registration = lifestyle.CreateRegistration<TImplementation>(wrappedContainer);
            ConfigureRegistration(registration);
            wrappedContainer.AddRegistration<TService>(registration);

            if (testContainer != null)
            {
                Registration testRegistration = lifestyle.CreateRegistration<TImplementation>(testContainer);
                ConfigureRegistration(testRegistration);
                testContainer.AddRegistration<TService>(testRegistration);
            }
        }
        public void Register<TService>(Func<TService> factory, Scope scope = Scope.Transient) where TService : class
        {
            Lifestyle lifestyle = ScopeToLifestyle(scope);
            // The same factory delegate serves both containers, so a singleton factory can run
            // once in each.
            Registration registration = lifestyle.CreateRegistration(factory, wrappedContainer);
            ConfigureRegistration(registration);
            wrappedContainer.AddRegistration(typeof(TService), registration);

            if (testContainer != null)
            {
                Registration testRegistration = lifestyle.CreateRegistration(factory, testContainer);
                ConfigureRegistration(testRegistration);
                testContainer.AddRegistration(typeof(TService), testRegistration);
            }
        }
        public void Register<TService>(Scope scope = Scope.Transient) where TService : class
        {
            Lifestyle lifestyle = ScopeToLifestyle(scope);
            Registration registration = lifestyle.CreateRegistration<TService>(wrappedContainer);
            ConfigureRegistration(registration);
            wrappedContainer.AddRegistration(typeof(TService), registration);

            if (testContainer != null)
            {
                Registration testRegistration = lifestyle.CreateRegistration<TService>(testContainer);
                ConfigureRegistration(testRegistration);
                testContainer.AddRegistration(typeof(TService), testRegistration);
            }
        }
        public void RegisterConditional<TCondition, TService, TImplementation>(Scope scope = Scope.Transient)
                where TService : class
                where TImplementation : class, TService
        {
            // Matches only when the consuming type is exactly TCondition, not a subclass of it.
            RegisterConditional<TService, TImplementation>((type) => type == typeof(TCondition), scope);
        }
        public void RegisterConditional<TService, TImplementation>(Func<Type, bool> predicate, Scope scope = Scope.Transient)
                where TService : class
                where TImplementation : class, TService
        {
            Lifestyle lifestyle = ScopeToLifestyle(scope);
            if (predicate == null)
            {
                throw new ArgumentNullException(nameof(predicate));
            }

            Registration registration = lifestyle.CreateRegistration<TImplementation>(wrappedContainer);
            ConfigureRegistration(registration);
            // context.Consumer.ImplementationType is the type into which the service is being injected,
            // not the registered implementation.
            wrappedContainer.RegisterConditional<TService>(registration, context => context.HasConsumer && predicate(context.Consumer.ImplementationType));

            if (testContainer != null)
            {
                Registration testRegistration = lifestyle.CreateRegistration<TImplementation>(testContainer);
                ConfigureRegistration(testRegistration);
                testContainer.RegisterConditional<TService>(testRegistration, context => context.HasConsumer && predicate(context.Consumer.ImplementationType));
            }
        }
        public void Verify()
        {
            // Throws when AllowVerify was off or Verify has already run, since testContainer is
            // then null; during verification, resolution goes to the test container.
            serviceContainer = testContainer ?? throw new ArgumentNullException(nameof(testContainer), "Container was not created with allowVerify");

            testContainer?.Verify();
            testContainer?.Dispose();
            testContainer = null;

            // Resolution returns to the main container, and because the test container is disposed
            // and cleared, a second Verify throws.
            serviceContainer = wrappedContainer;
        }
        static void ConfigureRegistration(Registration registration)
        {
            // Suppressions apply per registration, so each path that builds one passes it through
            // here, including dynamic registrations.
            registration.SuppressDiagnosticWarning(DiagnosticType.DisposableTransientComponent, "Allowing IDisposable Transient registrations to support legacy handling of Property and Component implementors.");
            registration.SuppressDiagnosticWarning(DiagnosticType.LifestyleMismatch, "Allowing Singleton to be included in Transient registrations.");
        }
        static void InitContainerOptions(Container container, SimpleContainerOptions options)
        {
            // Both containers receive identical options, so verification reflects how the main
            // container behaves.
            container.Options.AllowOverridingRegistrations = options.AllowOverriding;
            container.Options.ResolveUnregisteredConcreteTypes = options.ResolveUnregisteredConcreteTypes;
            container.Options.EnableAutoVerification = options.EnableAutoVerification;
        }
        static Lifestyle ScopeToLifestyle(Scope scope)
        {
            return (scope == Scope.Singleton) ? Lifestyle.Singleton : Lifestyle.Transient;
        }
        void OnResolveUnregisteredType(object sender, UnregisteredTypeEventArgs eventArgs)
        {
            TypeInfo serviceTypeInfo = eventArgs.UnregisteredServiceType.GetTypeInfo();
            // Skipped when another handler has already handled the type.
            if (eventArgs.Handled == false && dynamicRegistrationTypes.Any((t) => t.IsAssignableFrom(serviceTypeInfo)))
            {
                // Always transient, so each resolution of a dynamically matched type builds a new
                // instance.
                Registration registration = Lifestyle.Transient.CreateRegistration(eventArgs.UnregisteredServiceType, wrappedContainer);
                ConfigureRegistration(registration);
                eventArgs.Register(registration);
            }
        }
    }
}
