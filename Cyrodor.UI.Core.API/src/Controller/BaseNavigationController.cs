/*
 * Holds the shared part of a navigation controller that manages a stack of controllers. Subclasses
 * implement the stack operations that take controller instances, and each generic overload here
 * gets an instance of T from ServiceLocator and forwards it to them. Subclasses send navigation
 * notifications through RaiseOnNavigate, which stamps each event with the display time from the
 * injected IDisplayTimeKeeper and then restarts that measurement. Subscriptions to OnNavigate are
 * deduplicated, so a handler added twice still runs once per event.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cyrodor.UI.Core.API.Service;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Container;
using Cyrodor.UI.Core.API.Utils;

namespace Cyrodor.UI.Core.API.Controller
{
    public abstract class BaseNavigationController : ICyrodorNavigationController, IDisposable
    {
        /// <summary>
        /// Measures how long the current controller has been on screen; RaiseOnNavigate reads it
        /// and restarts it on every navigation.
        /// </summary>
        private readonly IDisplayTimeKeeper displayTimeKeeper;

        protected BaseNavigationController(IDisplayTimeKeeper displayTimeKeeper)
        {
            // Rejected here because RaiseOnNavigate uses the keeper on every navigation without a
            // null check.
            this.displayTimeKeeper = displayTimeKeeper ?? throw new ArgumentNullException(nameof(displayTimeKeeper));
        }

        public abstract IList<IController> Controllers { get; }

        public abstract IController TopController { get; }

        /// <inheritdoc cref="ICyrodorNavigationController.OnNavigate"/>
        public event EventHandler<OnNavigationEventArgs> OnNavigate
        {
            add
            {
                // A handler already in the invocation list is ignored, so it never runs twice for
                // one navigation and a single -= detaches it.
                if (!onNavigate.GetInvocationList().Contains(value))
                {
                    onNavigate += value;
                }
            }
            remove
            {
                onNavigate -= value;
            }
        }
        /// <summary>
        /// Starts as a no-op delegate, so GetInvocationList and Invoke never run on null, even
        /// before the first subscriber or after every subscriber has been removed.
        /// </summary>
        private EventHandler<OnNavigationEventArgs> onNavigate = (_, __) => { };

        public abstract HeaderElement Header { get; set; }

        public abstract IUIElementContainer ViewContainer { get; set; }

        public void Dispose()
        {
            // Subclasses release their resources by overriding Dispose(bool); this public entry
            // point only forwards with disposing set to true.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public abstract void Insert<T>(T controller, int insertIndexFromTopOfStack) where T : class, IController;

        public void Insert<T>(int insertIndexFromTopOfStack) where T : class, IController
        {
            // Every generic overload has this shape: get the controller of type T from
            // ServiceLocator, then pass it to the abstract overload that takes an instance.
            var controllerInstance = CreateControllerInstance<T>();
            Insert(controllerInstance, insertIndexFromTopOfStack);
        }

        public abstract bool IsAlreadyInStack(Type controllerType);

        public bool IsAlreadyInStack<T>() where T : class, IController
        {
            return IsAlreadyInStack(typeof(T));
        }

        public abstract bool NavigateBack();

        public abstract void Pop(bool animated);

        public abstract bool PopTo(Type controllerType, bool animated, bool removeDestinationFromStack);

        public bool PopTo<T>(bool animated, bool removeDestinationFromStack) where T : class, IController
        {
            return PopTo(typeof(T), animated, removeDestinationFromStack);
        }

        public abstract void PopToRoot(bool animated);

        public bool PopToSafe<T>(bool animated, bool removeDestinationFromStack) where T : class, IController
        {
            return PopToSafe(typeof(T), animated, removeDestinationFromStack);
        }

        public abstract void Push(IController controller, bool animated);

        public void Push<T>(bool animated = true) where T : class, IController
        {
            T controllerInstance = CreateControllerInstance<T>();
            Push(controllerInstance, animated);
        }

        public abstract void PushLimitInstances(IController controller, int numberOfAllowedInstancesInStack, bool animated);

        public void PushLimitInstances<T>(int numberOfAllowedInstancesInStack, bool animated) where T : class, IController
        {
            var controllerInstance = CreateControllerInstance<T>();
            PushLimitInstances(controllerInstance, numberOfAllowedInstancesInStack, animated);
        }

        public abstract void PushUnique(IController controller, bool animated, bool replaceAnimated);

        public void PushUnique<T>(bool animated, bool replaceAnimated) where T : class, IController
        {
            var controllerInstance = CreateControllerInstance<T>();
            PushUnique(controllerInstance, animated, replaceAnimated);
        }

        public abstract void SetRoot(IController controller, AnimationDirection direction);

        public void SetRoot<T>(AnimationDirection direction = AnimationDirection.None) where T : class, IController
        {
            var controllerInstance = CreateControllerInstance<T>();
            SetRoot(controllerInstance, direction);
        }

        protected virtual void Dispose(bool disposing)
        {

        }

        protected T CreateControllerInstance<T>() where T : class, IController
        {
            return ServiceLocator.GetService<T>();
        }

        protected void RaiseOnNavigate(OnNavigationEventArgs args)
        {
            // Update must run before DisplayTime is read, so the event carries the time up to this
            // navigation. Reset runs only after all handlers return, so timing for the next
            // controller starts after them.
            displayTimeKeeper.Update();
            args.FromControllerDisplayTime = displayTimeKeeper.DisplayTime;

            onNavigate.Invoke(this, args);

            displayTimeKeeper.Reset();
        }

        /// <summary>
        /// Unlike PopTo, this returns false and leaves the stack alone when no controller of that
        /// type is in it. When one is present it returns true, even if PopTo itself reports false.
        /// </summary>
        public bool PopToSafe(Type controllerType, bool animated, bool removeDestinationFromStack)
        {
            if (IsAlreadyInStack(controllerType))
            {
                PopTo(controllerType, animated, removeDestinationFromStack);
                return true;
            }

            return false;
        }
    }
}
