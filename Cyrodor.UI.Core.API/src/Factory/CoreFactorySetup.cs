/*
 * Registers the core services in the dependency container. Shared infrastructure such as threads,
 * layers, the window, connectivity, timers and the HTTP factory gets singleton scope. Per-use
 * objects such as loggers, web clients, models and navigation controllers get transient scope. The
 * contextual menu implementation depends on whether the device is a tablet. Later calls do
 * nothing.
 */
using Cyrodor.UI.Core.API.Controller;
using Cyrodor.UI.Core.API.Logging;
using Cyrodor.UI.Core.API.Network;
using Cyrodor.UI.Core.API.Style;
using Cyrodor.UI.Core.API.Style.Interface;
using Cyrodor.UI.Core.API.Threading;
using Cyrodor.UI.Core.API.UIElement.Container;
using Cyrodor.UI.Core.API.Service;
using Cyrodor.UI.Core.API.Component.ContextualMenu;
using Cyrodor.UI.Core.API.Retry;
using Cyrodor.UI.Core.API.Rating;
using Cyrodor.UI.Core.API.ViewModel;
using Cyrodor.UI.Core.API.Utils;
using Cyrodor.UI.Core.API.Utils.Time;

namespace Cyrodor.UI.Core.API.Factory
{
public static class CoreFactorySetup
{
private static bool _initialized;

public static void Setup(IContainer container)
{
if (_initialized) return;
		// The flag is set before any registration runs, so a later call returns at once even if
		// this call throws part way through.
		_initialized = true;
container.Register<ILogsImpl, LogsImpl>(Scope.Transient);
container.Register<IThreads, CyrodorThreads>(Scope.Singleton);
container.Register<IWebClient, WebClientImpl>(Scope.Transient);
container.Register<IHttpClient, HttpWrapper>(Scope.Transient);
container.Register<IHttpClientFactory, HttpClientFactory>(Scope.Singleton);
container.Register<IRotationService, RotationService>(Scope.Singleton);
container.Register<ILayerService, LayerService>(Scope.Singleton);
container.Register<IUIMainWindow, UIMainWindow>(Scope.Singleton);

container.Register<IConnectivityService, ConnectivityService>(Scope.Singleton);

		container.Register<ISystemTimeProvider, DefaultSystemTimeProvider>(Scope.Singleton);
container.Register<IDayOfWeekPickerStyle, DayOfWeekPickerComponentStyle>(Scope.Transient);

container.Register<ITimerFactory, TimerFactory>(Scope.Singleton);

container.Register<IAppRatingService, AppRatingService>(Scope.Singleton);

// The device type is checked once, at setup time. A tablet gets the boxed menu and any other
// device gets the full-screen menu, both as singletons.
if (DeviceUtils.IsTablet)
{
container.Register<IContextualMenu, BoxContextualMenu>(Scope.Singleton);
}
else
{
container.Register<IContextualMenu, FullscreenContextualMenu>(Scope.Singleton);
}

// Registered by its concrete type only, with no interface mapping.
container.Register<NetworkRetryCallback>(Scope.Transient);

container.Register<IEmptyModel, EmptyModel>(Scope.Transient);
container.Register<ICyrodorNavigationController, NavigationController>(Scope.Transient);
container.Register<IDisplayTimeKeeper, DisplayTimeKeeper>(Scope.Transient);

// Important : allow finding IController in everything
container.AddDynamicRegistration<IController>();
}
}
}
