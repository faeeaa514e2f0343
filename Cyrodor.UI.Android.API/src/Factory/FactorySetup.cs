/*
 * Registers the Android implementations of the core UI abstractions in a dependency container.
 * Setup runs once, guarded by a static flag: it first runs the core setup, then registers
 * threading, device, dialog, animation and service types, many of them as singletons, and then
 * property and style implementors through two helpers. Several registrations are factory lambdas
 * that resolve AndroidApplicationContext from the same container when first requested, so that
 * type must be registered by then. Scroll implementors go to PropertyImplementorFactory instead of
 * the container, keyed by element type.
 */
using System.Reflection.Emit;
using Android.Content;
using Android.Runtime;
using FFImageLoading;
using Java.Interop;
using Cyrodor.UI.Android.API.Animator;
using Cyrodor.UI.Android.API.Behaviour;
using Cyrodor.UI.Android.API.Component;
using Cyrodor.UI.Android.API.Component.Factory;
using Cyrodor.UI.Android.API.Controller;
using Cyrodor.UI.Android.API.Dialog;
using Cyrodor.UI.Android.API.Domain;
using Cyrodor.UI.Android.API.Email;
using Cyrodor.UI.Android.API.Extension;
using Cyrodor.UI.Android.API.Graphic;
using Cyrodor.UI.Android.API.Monitor;
using Cyrodor.UI.Android.API.Permission;
using Cyrodor.UI.Android.API.Property;
using Cyrodor.UI.Android.API.Property.Container;
using Cyrodor.UI.Android.API.Rating;
using Cyrodor.UI.Android.API.Service;
using Cyrodor.UI.Android.API.Sharing;
using Cyrodor.UI.Android.API.Style;
using Cyrodor.UI.Android.API.Threading;
using Cyrodor.UI.Android.API.Utils;
using Cyrodor.UI.Android.Implementation;
using Cyrodor.UI.Core.API.Animator;
using Cyrodor.UI.Core.API.Behavior;
using Cyrodor.UI.Core.API.Component;
using Cyrodor.UI.Core.API.Controller;
using Cyrodor.UI.Core.API.Dialog;
using Cyrodor.UI.Core.API.Email;
using Cyrodor.UI.Core.API.Extension;
using Cyrodor.UI.Core.API.Factory;
using Cyrodor.UI.Core.API.Graphic;
using Cyrodor.UI.Core.API.Logging;
using Cyrodor.UI.Core.API.Permission;
using Cyrodor.UI.Core.API.Property;
using Cyrodor.UI.Core.API.Property.Interface.Implementor;
using Cyrodor.UI.Core.API.Rating;
using Cyrodor.UI.Core.API.Service;
using Cyrodor.UI.Core.API.Sharing;
using Cyrodor.UI.Core.API.Style;
using Cyrodor.UI.Core.API.Style.Interface;
using Cyrodor.UI.Core.API.Style.Interface.Implementor;
using Cyrodor.UI.Core.API.Threading;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Container;
using Cyrodor.UI.Core.API.Utils;
using Debug = System.Diagnostics.Debug;
namespace Cyrodor.UI.Android.API.Factory
{
    public static class FactorySetup
    {
        /// <summary>
        /// Set before any registration work and never reset, so a second call, even one made during
        /// setup, does nothing.
        /// </summary>
        private static bool _initialized;

        /// <summary>
        /// Must run before any of the registered interfaces are resolved. Only the first container
        /// passed is filled; a later call with another container registers nothing in it.
        /// </summary>
        public static void Setup(IContainer container)
        {
            if (!_initialized)
            {
                _initialized = true;
                // Runs inside the guard, so the core setup also happens only once through this
                // path.
                Core.API.Factory.CoreFactorySetup.Setup(container);


                // Registrations that pass Scope.Singleton share one instance. Those without a
                // scope use the container's default scope.
                container.Register<IUIThreadQueue, UIThreadQueue>(Scope.Singleton);
                container.Register<IWorkerThreadQueue, WorkerThreadQueue>(Scope.Singleton);
                container.Register<IActivityService, ActivityService>(Scope.Singleton);
                container.Register<IAppBackgroundManager, AppBackgroundManager>(Scope.Singleton);
                // The detector is subscribed to the application's OnRotation event when first
                // resolved. As a singleton it subscribes once, and the subscription is never
                // removed here, so the application keeps the detector referenced.
                container.Register<IRotationDetector>(() =>
                {
                    var rotationDetector = new RotationDetector();
                    // Resolved inside the factory rather than at registration time, so
                    // AndroidApplicationContext only has to be available when IRotationDetector is
                    // first requested.
                    var androidApplicationContext = container.GetService<AndroidApplicationContext>();
                    androidApplicationContext.Application.OnRotation += rotationDetector.OnRotationDetected;
                    return rotationDetector;
                }, Scope.Singleton);

                container.Register<IConstraintSet, ConstraintSetImp>();
                container.Register<IGestureRecognizer, GestureRecognizerAndroid>();
                container.Register<IRotationMotionSensor, RotationMotionSensor>(Scope.Singleton);
                container.Register<IOrientationManager, OrientationManager>(Scope.Singleton);
                container.Register<IAutoRotateDetector, AutoRotateDetector>(Scope.Singleton);
                container.Register<ISimInfo, SimInfo>(Scope.Singleton);
                container.Register<IShareManager, ShareManager>(Scope.Singleton);
                container.Register<IActivityMonitor, ActivityMonitor>(Scope.Singleton);
                container.Register<IScreenSaver, ScreenSaver>();
                // Qualified to select the ISecureSettingProvider from
                // Cyrodor.UI.Android.Implementation. The IDeviceId factory below resolves it.
                container.Register<Implementation.ISecureSettingProvider, SecureSettingProviderImpl>();

                container.Register<ILayoutImplementorFactory, LayoutImplementorFactoryImp>(Scope.Singleton);

                container.Register<IViewPoolFactory, ViewPoolFactory>(Scope.Singleton);
                container.Register<IColorTransform, ColorTransform>();
                container.Register<Core.API.Structure.IPathTransform, PathTransform>();
                container.Register<IAppUserInteraction, AppUserInteraction>(Scope.Singleton);
                container.Register<IImageImplementor, ImageImp>();
                container.Register<IRequestPermission, RequestPermission>();
                container.Register<IUIElementExtensionImp, UIElementExtensionImp>();

                // Registered under the base class KeyboardBaseBehavior, so requesting the base
                // type yields the Android subclass.
                container.Register<KeyboardBaseBehavior>(() => { return new KeyboardBehaviorAndroid(); });

                // Preferences are backed by the private SharedPreferences file "userSettings". As
                // a singleton, the file is opened once, on first resolve.
                container.Register<IUserPreference>(() =>
                {
                    var userPreferences = new AndroidUserPreferences();
                    userPreferences.SetUserPreferences(container.GetService<AndroidApplicationContext>().Application.GetSharedPreferences("userSettings",
                        FileCreationMode.Private));

                    return userPreferences;
                }, Scope.Singleton);

                // DeviceId gets its own AndroidUserPreferences on the separate private "misc"
                // file, not the IUserPreference singleton above. It is combined with a resolved
                // ISecureSettingProvider.
                container.Register<IDeviceId>(() =>
                {
                    var userPreferences = new AndroidUserPreferences();

                    var context = container.GetService<AndroidApplicationContext>().Application;
                    userPreferences.SetUserPreferences(context.GetSharedPreferences("misc",
                        FileCreationMode.Private));

                    var secureSettings = container.GetService<Implementation.ISecureSettingProvider>();

                    return new DeviceId(secureSettings, userPreferences);
                }, Scope.Singleton);
                container.Register<IAppRatingImplementer, AppRatingImplementerAndroid>();
                container.Register<IPropertyAnimator<int>, IntPropertyAnimator>();
                container.Register<IPropertyAnimator<float>, FloatPropertyAnimator>();
                container.Register<IPropertyAnimator<Color>, ColorPropertyAnimator>();
                container.Register<IMultiAnimator, MultiAnimator>();
                container.Register<IConstraintAnimator, ConstraintAnimator>();
                container.Register<IUIMainWindowImp, UIMainWindowImp>();

                // The wrapper around the application context is built once, on the first request
                // for Core.API.DeviceConfig.
                container.Register<Core.API.DeviceConfig>(() => new DeviceConfigWrapper(container.GetService<AndroidApplicationContext>()), Scope.Singleton);
                container.Register<ISystemDialogBuilder, AndroidSystemDialogBuilder>(Scope.Singleton);
                container.Register<IDialogPresenter, DialogPresenter>(Scope.Singleton);

                container.Register<IAppKiller, AppKillerAndroid>(Scope.Singleton);
                container.Register<IUrlOpener, UrlOpenerAndroid>(Scope.Singleton);
                container.Register<IEmailSender, EmailSenderAndroid>(Scope.Singleton);
                container.Register<IWebViewNavigation, WebViewNavigation>();
                container.Register<IAppleSignInController, AppleSignInControllerAndroid>();
                container.Register<ILottieAnimationPropertyImp, LottieAnimationImp>();

                // Property and style implementors are registered last, still inside the once-only
                // guard.
                SetupPropertyFactory(container);
                SetupStyleFactory(container);
            }
        }

        /// <summary>
        /// Registers the implementors that apply each core property kind to Android views, all
        /// without an explicit scope.
        /// </summary>
        private static void SetupPropertyFactory(IContainer container)
        {
            container.Register<IClickablePropertyImp, ClickableImp>();
            container.Register<IGraphicPropertyImp, GraphicImp>();
            container.Register<IPositionPropertyImp, PositionPropertyImp>();
            container.Register<IFramePropertyImp, FramePropertyImp>();
            container.Register<ITextPropertyImp, TextImp>();
            container.Register<IEditTextPropertyImp, EditTextImp>();
            container.Register<IVisibilityPropertyImp, VisibilityImp>();
            // ButtonStyleImp is also registered under IButtonStyleImplementor in
            // SetupStyleFactory, so it serves both interfaces.
            container.Register<IButtonStyle, ButtonStyleImp>();
            container.Register<IPaddingPropertyImp, PaddingImp>();
            container.Register<IMarginPropertyImp, MarginImp>();
            container.Register<IImageButtonPropertyImp, ImageButtonImp>();
            container.Register<IImageElementImplementor, ImageElementImp>();
            container.Register<IImageTextButtonPropertyImp, ImageTextButtonImp>();
            container.Register<IListPropertyImp, ListImp>();
            container.Register<IWebViewPropertyImp, WebViewImp>();
            container.Register<IAttributedTextPropertyImp, AttributedTextImp>();
            container.Register<IAccessibilityPropertyImp, AccessibilityImp>();
            container.Register<IContainerPropertyImp, ContainerPropertyImp>();
            container.Register<IConstraintContainerPropertyImp, ConstraintContainerPropertyImp>();
            container.Register<ILinearContainerPropertyImp, LinearContainerPropertyImp>();
            container.Register<ITogglePropertyImp, ToggleImp>();
            container.Register<ISeekBarPropertyImp, SeekBarPropertyImp>();
            container.Register<ICollectionPropertyImp, CollectionPropertyImp>();
            container.Register<IMultilineStackPropertyImp, MultilineStackPropertyImp>();
            container.Register<IUIForegroundWindowPropertyImp, UIForegroundWindowPropertyImp>();
            container.Register<IShapePropertyImp, ShapeImp>();
            container.Register<IGuidelinePropertyImp, GuidelinePropertyimp>();
            container.Register<IBarrierPropertyImp, BarrierPropertyImp>();
            container.Register<ITimePickerPropertyImp, TimePickerPropertyImp>();
            container.Register<IAppleSignInPropertyImp, AppleSignInImp>();

            // Horizontal and vertical scroll implementors share IScrollPropertyImp, so they cannot
            // be told apart by interface in the container. PropertyImplementorFactory keys them by
            // element type instead, and the lambdas create the instances.
            PropertyImplementorFactory.Instance.AddProperty<IScrollPropertyImp>(typeof(HorizontalScrollElement), () => new HorizontalScrollImp());
            PropertyImplementorFactory.Instance.AddProperty<IScrollPropertyImp>(typeof(VerticalScrollElement), () => new VerticalScrollImp());
        }
        
        /// <summary>
        /// Registers the style implementors, one per styled element kind. UIElementStyleImp is
        /// taken from the core Style namespace rather than the Android one.
        /// </summary>
        private static void SetupStyleFactory(IContainer container) {

            container.Register<ITextStyleImplementor, TextStyleImp>();
            container.Register<IEditTextStyleImplementor, EditTextStyleImp>();
            container.Register<IButtonStyleImplementor, ButtonStyleImp>();
            container.Register<IImageButtonStyleImplementor, ImageButtonStyleImp>();
            container.Register<IListStyleImplementor, ListStyleImplementor>();
            container.Register<IUIElementStyleImplementor, Core.API.Style.UIElementStyleImp>();
            container.Register<IScrollStyleImplementor, ScrollStyleImp>();
            container.Register<ILoaderStyleImplementor, LoaderStyleImp>();
            container.Register<IToggleStyleImplementor, ToggleStyleImp>();
            container.Register<ISeekBarStyleImplementor, SeekBarStyleImp>();
        }
    }
}
