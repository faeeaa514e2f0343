/*
 * Implements any interface as a DispatchProxy, so element and service tests can run without a
 * platform. Each proxy keeps the properties set on it and returns them when they are read back.
 * Any other call returns a new proxy for an interface result, a default for a value type, and null
 * otherwise. Click actions and UI posts go into static lists shared by all proxies, where tests
 * run them by hand. FakeProvider answers the service locator with a few real implementations and a
 * proxy for every other type.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Cyrodor.UI.Core.API.Factory;
using Cyrodor.UI.Core.API.Property;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.Property.Interface.Implementor;
using Cyrodor.UI.Core.API.Service;
using Cyrodor.UI.Core.API.Style;
using Cyrodor.UI.Core.API.Style.Interface.Implementor;
using Cyrodor.UI.Core.API.Threading;
using Cyrodor.Video.Core;

namespace SyviRen.Tests.UICore
{
    /// <summary>
    /// Platform side for element tests: properties keep what is set, interface results are fakes
    /// too, click actions and UI posts are recorded until cancelled.
    /// </summary>
    public class Fake : DispatchProxy
    {
        /// <summary>
        /// Per proxy: property name, without the get_ or set_ prefix, mapped to the last value set.
        /// </summary>
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();

        /// <summary>
        /// Static and never cleared here, so they keep entries from every proxy and every earlier
        /// test.
        /// </summary>
        public static readonly List<Action> Posted = new List<Action>();
        public static readonly List<Action> Clicks = new List<Action>();

        /// <summary>
        /// DispatchProxy.Create&lt;T, TProxy&gt; has two generic parameters and no arguments; it is
        /// found by that arity and closed over the asked type and Fake. DispatchProxy accepts only
        /// interface types, so a class type fails here.
        /// </summary>
        public static object Create(Type type) =>
            typeof(DispatchProxy).GetMethod(nameof(DispatchProxy.Create), 2, Type.EmptyTypes)
                .MakeGenericMethod(type, typeof(Fake)).Invoke(null, null);

        protected override object Invoke(MethodInfo method, object[] args)
        {
            var name = method.Name;
            // Only an Action argument is recorded; other forms fall through to the default return.
            if (name == "SetClickAction" && args[0] is Action click)
            {
                Clicks.Add(click);
            }
            else if (name == "PostDelayed" || name == "Post")
            {
                // The first argument has to be an Action, and PostDelayed records it without its
                // delay.
                Posted.Add((Action) args[0]);
            }
            else if (name == "Cancel" && method.DeclaringType == typeof(IThreadQueue))
            {
                // Only Cancel declared on IThreadQueue removes posts; every equal delegate goes,
                // so an action posted twice is removed twice.
                Posted.RemoveAll(posted => Equals(posted, args[0]));
            }
            else if (name.StartsWith("set_"))
            {
                // For a setter, the first argument is the value, stored under the property name.
                values[name.Substring(4)] = args[0];
            }
            else if (name.StartsWith("get_") && values.TryGetValue(name.Substring(4), out var value))
            {
                // A getter returns a stored value only when it was set before; otherwise it falls
                // through to the default below.
                return value;
            }

            var type = method.ReturnType;
            if (type == typeof(void)) return null;
            // Interface results are new proxies, so a chain of calls never gets null from an
            // interface.
            if (type.IsInterface) return Create(type);
            // For value types this is zero or false; strings and classes get null.
            return type.IsValueType ? Activator.CreateInstance(type) : null;
        }
    }

    /// <summary>
    /// Adding to the native container does nothing, so children get no native counterpart;
    /// ClipsToBounds only stores its value.
    /// </summary>
    public class ListContainerImp : ContainerPropertyBaseImp
    {
        public override bool ClipsToBounds { get; set; }

        protected override void AddToNativeContainer(INativeProperty element) { }
    }

    public class FakeProvider : IMyServiceProvider
    {
        /// <summary>
        /// One queue proxy per provider, given out for every IUIThreadQueue request.
        /// </summary>
        private readonly object uiQueue = Fake.Create(typeof(IUIThreadQueue));

        public static void Install()
        {
            ServiceLocator.SetServiceProvider(new FakeProvider());
            // Also replaces the component factory with a proxy; the Android tests' constructor
            // puts a real one back.
            ComponentImplementorFactory.Instance = (IComponentImplementorFactory) Fake.Create(typeof(IComponentImplementorFactory));
        }

        public object GetService(Type serviceType)
        {
            if (serviceType == typeof(IContainerPropertyImp)) return new ListContainerImp();
            if (serviceType == typeof(IUIThreadQueue)) return uiQueue;
            if (serviceType == typeof(IUIElementStyleImplementor)) return new UIElementStyleImp();
            if (serviceType == typeof(VideoPlayerController)) return new VideoPlayerController((IVideoPlayerImp) Fake.Create(typeof(IVideoPlayerImp)));
            // Any other type gets a new proxy, so an unlisted type must be an interface.
            return Fake.Create(serviceType);
        }

        /// <summary>
        /// Every service counts as transient, since each request returns a new object, apart from
        /// the queue.
        /// </summary>
        public Scope GetServiceScope<TService>() where TService : class => Scope.Transient;

        public Scope GetServiceScope(Type serviceType) => Scope.Transient;
    }
}
