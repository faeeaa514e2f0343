/*
 * Hosts the app's one native window and runs startup. OnCreate resolves shared services, acts on
 * any link in the launch intent, sets the main window as content, fixes orientation, roots
 * navigation at the setup controller, then waits for a first draw before showing the splash.
 * Lifecycle callbacks pass pause and resume to the top navigation controller and keep the
 * application's current-activity record up to date. A back press goes in turn to ads, dialogs, the
 * context menu and navigation. Each resume queues an app-opened log that carries first-launch,
 * background and deep-link state.
 */
using System;
using System.Threading.Tasks;

using Android.App;
using Android.Content;
using Android.Media;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Com.Cyrodor.Musicnativebindingandroidlib;
using Com.Facebook;

using Cyrodor.UI.Core.API.Controller;
using Cyrodor.UI.Core.API.Utils;
using Cyrodor.UI.Android.API.Utils;
using Cyrodor.UI.Core.API.Dialog;
using Cyrodor.UI.Core.API.Service;
using Cyrodor.UI.Core.API.Component.ContextualMenu;
using Cyrodor.UI.Android.API.Service;
using Cyrodor.UI.Android.API;
using Cyrodor.UI.Core.API.Threading;
using Cyrodor.UI.Core.API.UIElement;
using SyviRen.Core;
using SyviRen.Core.Ads;
using SyviRen.Core.Controller;
using SyviRen.Core.Constants;
using SyviRen.Core.DeepLink;
using Cyrodor.UI.Core.API;
using SyviRen.Core.Navigation;
using SyviRen.Core.Popup;
using SyviRen.Core.Values;
using BeldeFen;
using Cyrodor.UI.Android.API.List;

using NativeAndroidUtils = SyviRen.Android.AppsFlyer;
using SyviRen.Core.Setup;
using Communication.AppServer;
using MobileAPI.Api;
using MobileAPI.Additions.Model;
using Communication.AppServer.ServerLogs;
using Cyrodor.Audio.Core.Session;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.ViewModel;
using Cyrodor.UI.Core.API.Logging;
using SyviRen.Android.CrashLog;

namespace SyviRen.Android
{
    /// <summary>
    /// Handles http and https links on app.example under /app, with auto-verify, plus any link with
    /// the syviren scheme. Both arrive as ActionView intents and are read in LoadDeepLink.
    /// </summary>
    [Activity]
    [Register("karaoke/android/MainActivity")]
    [IntentFilter(new[] { Intent.ActionView },
             Categories = new[] {
                Intent.CategoryDefault,
                Intent.CategoryBrowsable },
            AutoVerify = true,
            DataSchemes = new[] { "http", "https" },
            DataHost = "app.example",
            DataPathPrefix = "/app")]
    [IntentFilter(new[] { Intent.ActionView },
            Categories = new[] {
                Intent.CategoryDefault,
                Intent.CategoryBrowsable },
            DataScheme = "syviren")]
    public class MainActivity : AndroidX.Fragment.App.FragmentActivity, IRegisterActivityResult
    {
        // Callbacks for activity results. One lock guards register, unregister and dispatch, so
        // they can be called from other threads.
        private readonly System.Collections.Generic.List<OnViewActivityResult> activityResultList
	        = new System.Collections.Generic.List<OnViewActivityResult>();
        private IDeepLinker deepLinker;
        // Holds the URL from the last LoadDeepLink until the next LogAppOpened reports it and
        // resets it to empty. Links from Marketing Cloud or a push are never recorded here.
        private string deeplinkToLog = "";
        // False only for the first app-opened log of this activity instance; LogAppOpened sets it
        // to true afterwards.
        private bool fromBackground = false;

        public ICallbackManager FacebookCallbackManager { get; private set; }
        
        private ILayerService layerService;
        private IRotationService rotationService;

        private IBatchLogDataLakeApiWithQueue batchLogger;
        private IUserPreference userPreference;
        // Read from preferences in OnCreate and cleared in memory after the first log. The stored
        // flag is cleared only when that log succeeds.
        private bool isFirstLaunch = false;
        private AdsManager adsManager;
        private IDialogPresenter dialogPresenter;
        private INavigationUI navigationUI;

        // The handlers are tried in order and the first one that acts ends the press: ads, then
        // the current dialog, then the context menu, then navigation.
        public override void OnBackPressed()
        {
            // Check if Ads needs the back button
            if (adsManager.HandleBackPressed())
            {
                return;
            }

            if (dialogPresenter.DismissCurrentDialog())
            {
                return;
            }

            // Dismiss context menu
            var contextLayer = layerService.GetLayer("context_menu_layer")?.NativeElement;
            // The menu is hidden only when its layer is a visible ViewGroup with at least one
            // child; otherwise the press goes on to navigation.
            if (contextLayer is ViewGroup nativeContextLayer)
            {
                if (nativeContextLayer.Visibility == ViewStates.Visible && nativeContextLayer.ChildCount > 0)
                {
                    ServiceLocator.GetService<IMenuService>().HideMenu();
                    return;
                }
            }

            // While the top controller is still in a transition the press is ignored. When there
            // is nothing to go back to, the task is moved to the back instead of finishing the
            // activity.
            if (navigationUI.NavigationController.TopController.State == ControllerState.ResumeTransitionCompleted)
            {
                if (!navigationUI.NavigationController.NavigateBack())
                {
                    MoveTaskToBack(true);
                }
            }
        }

        public override void OnWindowFocusChanged(bool hasFocus)
        {
            base.OnWindowFocusChanged(hasFocus);
            var uiThread = ServiceLocator.GetService<IUIThreadQueue>();
            // Runs 2000 ms after each focus change and only once a main layer exists; it hides the
            // status bar over the player layer.
            uiThread.PostDelayed(() =>
            {
                if (layerService.MainLayer != null)
                {
                    var playerLayer = (IUIForegroundWindowProperty)layerService.GetLayer("player_layer");
                    playerLayer.HideStatusBar = true;
                }
            }, 2000);
        }

        public void RegisterOnActivityResultAction(OnViewActivityResult callbackActivityResult)
        {
            lock (activityResultList)
            {
                // Registering the same delegate twice has no effect; delegates are equal when they
                // have the same target and method.
                if (!activityResultList.Contains(callbackActivityResult))
                {
                    activityResultList.Add(callbackActivityResult);
                }
            }
        }

        public void UnregisterOnActivityResultAction(OnViewActivityResult callbackActivityResult)
        {
            lock (activityResultList)
            {
                activityResultList.Remove(callbackActivityResult);
            }
        }

        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            lock (activityResultList)
            {
                foreach (var onActivityResult in activityResultList)
                {
                    // The first callback that returns true consumes the result, so later callbacks
                    // never see it; the Facebook manager below still gets every result.
                    if (onActivityResult(requestCode, (int) resultCode, data))
                    {
                        break;
                    }
                }
            }

            if (this.FacebookCallbackManager != null)
            {
                // result of the dismissal of the facebook sdk authentication dialog
                this.FacebookCallbackManager.OnActivityResult(requestCode, (int) resultCode, data);
            }
        }

        private string GetMarketingCloudOpenDirectLink(Intent intent)
        {
            // Marketing Cloud puts the link to open in this extra of the launching intent.
            if (intent?.Extras != null && intent.Extras.ContainsKey("MarketingCloudOpenDirectKey"))
            {
                return intent.Extras.GetString("MarketingCloudOpenDirectKey");
            }
            return null;
        }

        // A tapped party-mix push opens its mix as the app's party-mix link does, so at start it waits
        // for the app to be ready as a link does. The other commands name no screen of their own.
        private string GetNotificationPartyMixLink(Intent intent)
        {
            if (intent?.Extras != null && intent.Extras.GetString(NotificationCommand.ActionKey) == NotificationCommand.CommandGoToPartyMix)
            {
                return "https://app.example/app/party_mix/" + intent.Extras.GetString(NotificationCommand.PartyMixKey);
            }
            return null;
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            AppCenterData.InitActivity(this);
            this.deepLinker = ServiceLocator.GetService<IDeepLinker>();

            // A Marketing Cloud link is used first, then a party-mix push, then the intent's own
            // data; only that last path goes through LoadDeepLink and is logged.
            var marketingCLoudDirectLink = GetMarketingCloudOpenDirectLink(this.Intent) ?? GetNotificationPartyMixLink(this.Intent);

            if(marketingCLoudDirectLink != null)
            {
				// The deep linker must be resolved before any link is handled; it is the first
				// service fetched.
				this.deepLinker.AnalyzeDeepLinkAction(marketingCLoudDirectLink);
            }
            else
            {
				this.LoadDeepLink(this.Intent);
            }            

            this.InitAndroidScreenSide();
            DefaultStyles.ApplyDefaultStyledDialogStyle();
            this.layerService = ServiceLocator.GetService<ILayerService>();
            // Gives the list adapter one view type per CellType name.
            CyrodorListAdapter.TypeCount = Enum.GetNames(typeof(SyviRen.Core.Constants.CellType)).Length;
            var nativeWindow = (View)this.layerService.MainWindow.NativeWindow;
            (nativeWindow.Parent as ViewGroup)?.RemoveView(nativeWindow);
            this.SetContentView(nativeWindow);
            ServiceLocator.GetService<IActivityService>().Activity = this;
            this.rotationService = ServiceLocator.GetService<IRotationService>();
            this.batchLogger = ServiceLocator.GetService<IAppServerFactory>().GetApi<IBatchLogDataLakeApiWithQueue, BatchLogDataLakeApi>();
            this.userPreference = ServiceLocator.GetService<IUserPreference>();
            // A missing key counts as a first launch.
            this.isFirstLaunch = this.userPreference.GetBool("isFirstLaunch", true);
            ServiceLocator.GetService<IChromecastAppIdInitializer>().InitChromecast();
            // Phones are locked to portrait. Tablets keep their current orientation while
            // auto-rotate is off, and follow later toggles through AdjustSupportedOrientations.
            if (!DeviceUtils.IsTablet)
            {
                this.rotationService.SupportedOrientation = DeviceOrientation.Portrait;
            }
            else
            {
                if (!this.rotationService.AutoRotateEnabled)
                {
                    this.rotationService.SupportedOrientation = this.rotationService.DeviceConfig.Orientation;
                }

                this.rotationService.OnAutoRotateToggle += this.AdjustSupportedOrientations;
            }

            // The hardware volume keys adjust the music stream while this activity is in front.
            this.VolumeControlStream = Stream.Music;
            this.FacebookCallbackManager = CallbackManagerFactory.Create();
            this.navigationUI = ServiceLocator.GetService<INavigationUI>();
            this.navigationUI.Create();
            var appSetupController = ServiceLocator.GetService<AppSetupController>();
            appSetupController.PageID = "Page_Loading";
            this.navigationUI.NavigationController.SetRoot(appSetupController);
            this.adsManager = ServiceLocator.GetService<AdsManager>();
            this.dialogPresenter = ServiceLocator.GetService<IDialogPresenter>();

            // APPSFLYER CODE
            AppsflyerProxy.Start(this.Application, "YOUR_APPSFLYER_DEV_KEY");
            // AppsFlyer is started with the application first; the conversion listener comes from
            // the service locator.
            AppsflyerProxy.RegisterConversionListener(this, ServiceLocator.GetService<NativeAndroidUtils.AppsFlyerConversionListener>());
            // This call is async void, so OnCreate returns before the splash is shown.
            this.WaitOnInitCompleted();
        }

        private void InitAndroidScreenSide()
        {
	        var prop = new global::Android.Util.DisplayMetrics();
	        int deviceWidth, deviceHeight;

	        // From API 30 the size is the window bounds minus the system bar insets, counted even
	        // when the bars are hidden. Before that it is the full real display size in pixels
	        // divided by density.
	        if (((int)Build.VERSION.SdkInt) >= 30)
	        {
		        var windowMetrics = this.WindowManager.CurrentWindowMetrics;
		        var windowInsets = windowMetrics.WindowInsets.GetInsetsIgnoringVisibility(WindowInsets.Type.SystemBars());
		        deviceWidth = (int)Math.Round(AndroidUtils.ConvertPixelsToDp(windowMetrics.Bounds.Width() - windowInsets.Left - windowInsets.Right));
		        deviceHeight = (int)Math.Round(AndroidUtils.ConvertPixelsToDp(windowMetrics.Bounds.Height() - windowInsets.Top - windowInsets.Bottom));
	        }
	        else
	        {
		        this.WindowManager.DefaultDisplay.GetRealMetrics(prop);
		        // For example, 1080×2400 pixels at density 2.75 gives 392.7 and 872.7, rounded to
		        // 393 and 873 dp.
		        deviceWidth = (int)Math.Round(prop.WidthPixels / prop.Density);
		        deviceHeight = (int)Math.Round(prop.HeightPixels / prop.Density);
	        }

	        // Stored as shorter and longer sides, so the values do not depend on the orientation
	        // at launch.
	        DefaultStyles.ScreenShorterSide = Math.Min(deviceWidth, deviceHeight);
	        DefaultStyles.ScreenLongerSide = Math.Max(deviceWidth, deviceHeight);
		}

		protected override void OnDestroy()
        {
            ServiceLocator.GetService<IAudioFocusManager>().ReleaseFocus();
            // The main layer's view is taken off its parent; the null-conditionals cover a view
            // that has no parent.
            var nativeWindow = (View)this.layerService.MainLayer.NativeElement;
            (nativeWindow?.Parent as ViewGroup)?.RemoveView(nativeWindow);
            this.rotationService.OnAutoRotateToggle -= this.AdjustSupportedOrientations;

            // Every controller on the navigation stack is paused, finishes its pause transition
            // and is disposed, in that order.
            foreach (IController controller in this.navigationUI.NavigationController.Controllers)
            {
                controller.Pause();
                controller.PauseTransitionComplete();
                controller.Dispose();
            }

            this.navigationUI?.Destroy();
            // Shared services are reset so that a new activity instance starts from a clean state.
            this.deepLinker.Reset();
            CommandManager.SetTabMenuController(null);
            ServiceLocator.GetService<IMenuService>().Reset();
            ServiceLocator.GetService<IContextualMenu>().Reset();
            this.FacebookCallbackManager.Dispose();
            // Set to null so that a later OnActivityResult skips the Facebook step.
            this.FacebookCallbackManager = null;
            base.OnDestroy();
        }

        protected override void OnNewIntent(Intent intent)
        {
            base.OnNewIntent(intent);
            // Same link order as OnCreate, for intents delivered to this instance while it already
            // exists.
            var marketingCLoudDirectLink = GetMarketingCloudOpenDirectLink(intent) ?? GetNotificationPartyMixLink(intent);

            if (marketingCLoudDirectLink != null)
            {
                this.deepLinker.AnalyzeDeepLinkAction(marketingCLoudDirectLink);
            }
            else
            {
                this.LoadDeepLink(intent);
            }
        }

        protected override void OnPause()
        {
            base.OnPause();
            ((CyrodorApplication) this.Application).RemoveCurrentActivity(this);

            if (this.navigationUI.NavigationController?.TopController != null)
            {
                // Only the top controller is paused; the others on the stack are left as they are.
                this.navigationUI.NavigationController.TopController.Pause();            
            }
        }

        protected override void OnRestart()
        {
            base.OnRestart();

            if (this.navigationUI.NavigationController?.TopController != null)
            { 
                // After a stop, the top controller is resumed here; OnResume then completes its
                // transition.
                this.navigationUI.NavigationController.TopController.Resume();
            }
        }

        protected override void OnResume()
        {
            base.OnResume();
            ((CyrodorApplication) this.Application).SetCurrentActivity(this);

            if (this.navigationUI.NavigationController?.TopController != null)
            {
                // A pause with no stop (a dialog over the app) has no OnRestart to resume it.
                if (this.navigationUI.NavigationController.TopController.State == ControllerState.Paused)
                {
                    this.navigationUI.NavigationController.TopController.Resume();
                }
                // This runs on every resume. OnBackPressed acts only once the top controller
                // reaches ResumeTransitionCompleted.
                this.navigationUI.NavigationController.TopController.ResumeTransitionComplete();                
            }

            // Logs once per resume, including returns from a dialog or from another app.
            LogAppOpened();
        }

        protected override void OnStop()
        {
            base.OnStop();
            ((CyrodorApplication) this.Application).CheckForBackgroundApplication();

            if (this.navigationUI.NavigationController?.TopController != null)
            {
                // Completes the pause transition that OnPause began.
                this.navigationUI.NavigationController.TopController.PauseTransitionComplete();
            }
        }

        private static string AnalyzeIntent(Intent intent)
        {
            if (intent.Action != Intent.ActionView || intent.Data == null)
            {
                return null;
            }
            else
            {
                return intent.Data.ToString();
            }
        }

        private async void WaitOnInitCompleted()
        {
            // A 1×1 transparent probe view signals when the main window has first drawn.
            // Navigation to the splash waits for it, plus one more short delay, and the probe is
            // then removed.
            var waitView = new ViewDrawWait(this);
            var mainLayer = (ViewGroup)this.layerService.MainWindow.NativeWindow;
            mainLayer.AddView(waitView, new ViewGroup.LayoutParams(1, 1));
            await waitView.DrawCompleted;
            await Task.Delay(1);
            mainLayer.RemoveView(waitView);

            ServiceLocator.GetService<ICommandManager>().
	            NavigateToSplash();
        }

        private void AdjustSupportedOrientations(object sender, bool autoRotateEnabled)
        {
            if (autoRotateEnabled)
            {
                // With auto-rotate on, any orientation is allowed; with it off, the orientation is
                // locked to the device's current one.
                this.rotationService.SupportedOrientation = DeviceOrientation.Any;
            }
            else
            {
                this.rotationService.SupportedOrientation = this.rotationService.DeviceConfig.Orientation;
            }
        }

        private void LoadDeepLink(Intent intent)
        {
            string url = AnalyzeIntent(intent);
            // Null, empty or whitespace-only URLs are ignored and are not logged.
            if (!string.IsNullOrWhiteSpace(url))
            {
                this.deeplinkToLog = url;
                this.deepLinker.AnalyzeDeepLinkAction(url);
            }
        }

        private void LogAppOpened()
        {
            // The log is built before the fields reset. The first resume after OnCreate reports
            // fromBackground as false along with the launch link; later resumes report true and
            // carry a link only if a new one arrived.
            LogAppOpened appOpenedLog = new LogAppOpened(this.isFirstLaunch, this.fromBackground, this.deeplinkToLog);
            this.deeplinkToLog = "";
            this.fromBackground = true;
            if (this.isFirstLaunch)
            {
                // The completion callback is attached only for a first launch, so the stored flag
                // is written at most once.
                this.batchLogger.QueueLog(appOpenedLog, this.OnLogCompleted);
            }
            else
            {
                this.batchLogger.QueueLog(appOpenedLog, null);
            }
            // Cleared in memory whether or not the log succeeds. If it fails, the stored flag
            // stays true and the next process start reports a first launch again.
            this.isFirstLaunch = false;
        }

        private void OnLogCompleted(Exception exception)
        {
            // The stored first-launch flag is cleared only when the log completed without an
            // exception.
            if (exception == null)
            {
                IUserPreferenceEditor editor = this.userPreference.Edit();
                editor.SetBool("isFirstLaunch", false);
                editor.ApplyChanges();
            }
        }

        /// <summary>
        /// Wait and save result
        /// </summary>
        /// <param name="task">The task.</param>
        private async void SaveFirstLaunchFlag(Task<bool> task)
        {
            bool succes = await task;
            // The flag is written only when the task yields true.
            if (succes)
            {
                IUserPreferenceEditor editor = this.userPreference.Edit();
                editor.SetBool("isFirstLaunch", false);
                editor.ApplyChanges();
            }
        }

        // The probe used by WaitOnInitCompleted. DrawCompleted finishes at the first draw, or at
        // disposal if the view is never drawn.
        private class ViewDrawWait : View
        {
            private readonly TaskCompletionSource<bool> tcs = new TaskCompletionSource<bool>();

            public ViewDrawWait(global::Android.Content.Context context) : base(context)
            {
                this.DrawCompleted = tcs.Task;
                this.SetBackgroundColor(global::Android.Graphics.Color.Transparent);
            }

            public Task<bool> DrawCompleted { get; }

            protected ViewDrawWait(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
            {
            }

            protected override void Dispose(bool disposing)
            {
                base.Dispose(disposing);
                // TrySetResult ignores a second completion, so a draw followed by disposal does
                // not throw.
                this.tcs.TrySetResult(true);
            }

            protected override void OnDraw(global::Android.Graphics.Canvas canvas)
            {
                base.OnDraw(canvas);
                this.tcs.TrySetResult(true);
            }
        }
    }
}
