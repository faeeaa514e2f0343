/*
 * Builds and tears down the app's navigation tree. Create resets the layer service and installs
 * the main layout and a set of named foreground layers. It then points the contextual menu at its
 * layer and takes a navigation controller from the service locator. That controller is wired to
 * the main layout, gets a hook that logs each navigation, and becomes the command manager's
 * default. Destroy disposes the controller, resets the layer, menu and contextual-menu services,
 * and installs a do-nothing controller as the default. Injected services are passed through an
 * InstanceHolder that is disposed on Dispose.
 */
using SyviRen.Core.Component;
using SyviRen.Core.Logging;
using SyviRen.Core.Popup;
using SyviRen.Core.Values;
using SyviRen.Core.Values.ColorGetters;
using Cyrodor.UI.Core.API.Animation;
using Cyrodor.UI.Core.API.Controller;
using Cyrodor.UI.Core.API.Utils;
using Cyrodor.UI.Core.API.Service;
using Cyrodor.UI.Core.API.Component.ContextualMenu;
using Cyrodor.UI.Core.API.UIElement;
using System;
using Cyrodor.UI.Core.API.UIElement.Container;

namespace SyviRen.Core.Navigation
{
    public class NavigationUI : INavigationUI
    {
        #region Properties

        /// <summary>
        /// Null until Create runs, and set back to null by Destroy.
        /// </summary>
        public ICyrodorNavigationController NavigationController { get; private set; }

        #endregion // Properties

        #region Fields

        private readonly IContextualMenu contextualMenu;
        /// <summary>
        /// Receives each injected service through Hold and is disposed in Dispose(bool).
        /// </summary>
        private readonly InstanceHolder instanceHolder;
        private readonly ILayerService layerService;
        private readonly ILogEvents logEvents;
        private readonly IMenuService menuService;

        #endregion // Fields

        #region Constructor

        public NavigationUI(
          ILayerService layerService,
          IContextualMenu contextualMenu,
          ILogEvents logEvents,
          IMenuService menuService,
          ICyrodorNavigationController navigationController)
        {
            instanceHolder = new InstanceHolder();
            this.layerService = instanceHolder.Hold(layerService);
            this.contextualMenu = instanceHolder.Hold(contextualMenu);
            this.logEvents = instanceHolder.Hold(logEvents);
            this.menuService = instanceHolder.Hold(menuService);
        }

        #endregion // Constructor

        #region Navigation

        // Use to generate a clean navigation controller to
        // use when the app restarts.
        private class EmptyNavigationController : ICyrodorNavigationController
        {
            public EmptyNavigationController()
            {
            }

            /// <summary>
            /// Builds a new empty list on every read, so anything added to it is dropped and the
            /// stack always looks empty.
            /// </summary>
            public System.Collections.Generic.IList<IController> Controllers { get => new System.Collections.Generic.List<IController>(); }

            /// <summary>
            /// There is never a top controller, so callers reading it after Destroy get null.
            /// </summary>
            public IController TopController => null;

            public HeaderElement Header { get; set; }

            public IUIElementContainer ViewContainer { get; set; }

            /// <summary>
            /// The no-op initial handler keeps the delegate non-null.
            /// </summary>
            public event EventHandler<OnNavigationEventArgs> OnNavigate = (sender, args) => { };

            public void Dispose()
            {
            }

            /// <summary>
            /// Every mutating call here does nothing, and every query or pop returns false, so
            /// commands routed here after Destroy have no effect.
            /// </summary>
            public void Insert<T>(int insertIndexFromTopOfStack) where T : class, IController
            {
            }

            public void Insert<T>(T controller, int insertIndexFromTopOfStack) where T : class, IController
            {
            }

            public bool IsAlreadyInStack(Type controllerType)
            {
                return false;
            }

            public bool IsAlreadyInStack<T>() where T : class, IController
            {
                return false;
            }

            public bool NavigateBack()
            {
                return false;
            }

            public void Pop(bool animated)
            {
            }

            public bool PopTo<T>(bool animated, bool removeDestinationFromStack) where T : class, IController
            {
                return false;
            }

            public bool PopTo(Type controllerType, bool animated, bool excludeDest)
            {
                return false;
            }

            public void PopToRoot(bool animated)
            {
            }

            public bool PopToSafe<T>(bool animated, bool removeDestinationFromStack) where T : class, IController
            {
                return false;
            }

            public bool PopToSafe(Type controllerType, bool animated, bool excludeDest)
            {
                return false;
            }

            public void Push<T>(bool animated) where T : class, IController
            {
            }

            public void Push(IController controller, bool animated)
            {
            }

            public void PushLimitInstances<T>(int numberOfAllowedInstancesInStack, bool animated) where T : class, IController
            {
            }

            public void PushLimitInstances(IController controller, int numberOfAllowedInstancesInStack, bool animated)
            {
            }

            public void PushUnique<T>(bool animated, bool replaceAnimated) where T : class, IController
            {
            }

            public void PushUnique(IController controller, bool animated, bool replaceAnimated)
            {
            }

            public void SetRoot<T>(AnimationDirection direction) where T : class, IController
            {
            }

            public void SetRoot(IController controller, AnimationDirection direction)
            {
            }
        }

        /// <summary>
        /// Create and set up the App Navigation tree.
        /// </summary>
        public void Create()
        {
            // Colors are read once from the shared LayerColors instance, before any layer is
            // built.
            var bgColors = LayerColors.GetInstance();
            // Reset runs before any layer is added, so a second Create after Destroy starts from
            // the same state as the first.
            layerService.Reset();
            layerService.SetMainLayout(
              new MainLayerLayout(),
              new UIForegroundWindow()
              {
                  BackgroundColor = bgColors.MainLayoutBackground
              });
            // The main window gets its own background, separate from the one given to the main
            // layout's foreground window.
            layerService.MainWindow.BackgroundColor = bgColors.MainWindowBackground;
            // Layers are registered by string key, and later lookups must use the same key.
            layerService.AddLayer("overlay_layer", new UIForegroundWindow() { HideStatusBar = false, BackgroundColor = bgColors.OverlayBackground });
            layerService.AddLayer("player_layer", new UIForegroundWindow() { HideStatusBar = true, BackgroundColor = bgColors.PlayerBackground });

            // This layer uses a fixed Colors constant rather than a LayerColors value.
            layerService.AddLayer("CustomDialogLayerKey", new UIForegroundWindow() { HideStatusBar = false, BackgroundColor = Colors.BlackAlpha60 });
            // The status bar is hidden on this layer only when running on iOS.
            layerService.AddLayer("context_menu_layer", new UIForegroundWindow() { HideStatusBar = DeviceUtils.Platform == Platform.IOS, BackgroundColor = bgColors.ContextMenuBackground });

            // PREROLL
            layerService.AddLayer("preroll_layer", new UIForegroundWindow() { HideStatusBar = false, BackgroundColor = bgColors.PrerollBackground });

            // Must follow the AddLayer call for context_menu_layer, since it fetches that layer by
            // key.
            contextualMenu.MenuCanvas = layerService.GetLayer("context_menu_layer");

            // These are static, global settings, so every transition after Create uses 350 ms with
            // ease-out.
            AnimationSettings.TransitionDurationMS = 350;
            AnimationSettings.TransitionInterpolator = AnimationEasing.EaseOut;
            // Fetched fresh from the service locator on each Create, because Destroy disposes the
            // previous controller and clears this property.
            NavigationController = ServiceLocator.GetService<ICyrodorNavigationController>();
            NavigationController.ViewContainer = layerService.MainLayerLayout.ViewContainer;
            NavigationController.Header = layerService.MainLayerLayout.Header;

            // FromController is accessed null-conditionally because a navigation may have no
            // source page. ToController is assumed non-null. NavigationInfo is null when the
            // destination isn't an ISKController.
            NavigationController.OnNavigate += (sender, args) => logEvents.MakePageNavigationLogEvent(new NavigationEvent()
            {
                PageId = args.FromController?.PageID,
                DestinationPageId = args.ToController.PageID,
                NavigationEventOption = (args.ToController as ISKController)?.NavigationInfo,
                TotalUptime = args.FromControllerDisplayTime
            });

            // Registered last, once the controller has its container, header and logging hook.
            CommandManager.SetDefaultNavigationController(NavigationController);
        }

        /// <summary>
        /// Destroy the App Navigation tree.
        /// </summary>
        public void Destroy()
        {
            // Null-conditional, so calling Destroy before Create or a second time doesn't fail on
            // the controller.
            NavigationController?.Dispose();
            NavigationController = null;
            layerService.Reset();
            menuService.Reset();
            contextualMenu?.Reset();

            CommandManager.SetDefaultNavigationController(new EmptyNavigationController());
        }

        #endregion // Navigation

        #region Dispose

        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // Only the disposing path releases instanceHolder; called with false, this method does
            // nothing.
            if (disposing)
            {
                instanceHolder.Dispose();
            }
        }


        #endregion // Dispose
    }
}
