/*
 * Declares a disposable stack of controllers shown in a view container beneath a header, with
 * navigation reported through OnNavigate. Controllers can be pushed, popped, inserted or made
 * root, either by a type argument constrained to IController or by passing an instance. Because
 * the instance overloads are marked EditorBrowsableState.Advanced, code editors may leave them out
 * of completion lists. Stack queries check whether a controller type is already present.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Container;

namespace Cyrodor.UI.Core.API.Controller
{
    public interface ICyrodorNavigationController : IDisposable
    {
        IList<IController> Controllers { get; }
        IController TopController { get; }

        HeaderElement Header { get; set; }
        IUIElementContainer ViewContainer { get; set; }

        event EventHandler<OnNavigationEventArgs> OnNavigate;

        /// <summary>
        /// The insert position is counted by the parameter's own terms from the top of the stack,
        /// not from the root.
        /// </summary>
        void Insert<T>(int insertIndexFromTopOfStack) where T : class, IController;

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        void Insert<T>(T controller, int insertIndexFromTopOfStack) where T : class, IController;

        /// <summary>
        /// The same check in two forms: a runtime Type, or a type argument limited to controllers.
        /// </summary>
        bool IsAlreadyInStack(Type controllerType);
        bool IsAlreadyInStack<T>() where T : class, IController;

        bool NavigateBack();

        /// <summary>
        /// animated defaults to true, so a bare Pop() animates.
        /// </summary>
        void Pop(bool animated = true);
        /// <summary>
        /// Unlike Pop, this returns a bool. Its defaults are animated true and
        /// removeDestinationFromStack false.
        /// </summary>
        bool PopTo<T>(bool animated = true, bool removeDestinationFromStack = false) where T : class, IController;
        /// <summary>
        /// The Type overload has no defaults, so callers must pass both flags.
        /// </summary>
        bool PopTo(Type controllerType, bool animated, bool removeDestinationFromStack);
        /// <summary>
        /// Neither PopToSafe overload has default arguments.
        /// </summary>
        bool PopToSafe(Type controllerType, bool animated, bool removeDestinationFromStack);
        bool PopToSafe<T>(bool animated, bool removeDestinationFromStack) where T : class, IController;
        void PopToRoot(bool animated = true);

        void Push<T>(bool animated = true) where T : class, IController;

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        void Push(IController controller, bool animated);

        /// <summary>
        /// Takes the allowed instance count as an int; neither overload has defaults, so animation
        /// is always stated.
        /// </summary>
        void PushLimitInstances<T>(int numberOfAllowedInstancesInStack, bool animated) where T : class, IController;

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        void PushLimitInstances(IController controller, int numberOfAllowedInstancesInStack, bool animated);

        /// <summary>
        /// animated defaults to true and replaceAnimated to false.
        /// </summary>
        void PushUnique<T>(bool animated = true, bool replaceAnimated = false) where T : class, IController;

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        void PushUnique(IController controller, bool animated = true, bool replaceAnimated = false);

        /// <summary>
        /// direction defaults to AnimationDirection.None.
        /// </summary>
        void SetRoot<T>(AnimationDirection direction = AnimationDirection.None) where T : class, IController;

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        void SetRoot(IController controller, AnimationDirection direction = AnimationDirection.None);
    }
}
