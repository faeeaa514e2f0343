/*
 * Builds UI-framework elements and ad, rating and player objects on Android and checks the native
 * views, dialogs and calls they produce. The lazy Container does the process-wide setup once, and
 * the constructor restores the service locator, the component factory and the layout factory
 * before every test, because some tests replace them. Work posted to the real UI queue runs when a
 * test pumps the main looper. Work given to a Fake.Create proxy is kept in Fake.Posted, so a test
 * can run it by hand and decide the order of timeouts and events.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Cyrodor.UI.Android.API;
using Cyrodor.UI.Android.API.Component.Factory;
using Cyrodor.UI.Android.API.Extension;
using Cyrodor.UI.Android.API.Factory;
using Cyrodor.UI.Android.API.Utils;
using Cyrodor.UI.Core.API.Extension;
using Cyrodor.UI.Core.API.Factory;
using Cyrodor.UI.Core.API.List;
using Cyrodor.UI.Core.API.List.Model;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.Service;
using Cyrodor.UI.Core.API.Threading;
using Cyrodor.UI.Core.API.Utils;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Container;
using Cyrodor.UI.Android.API.Monitor;
using Cyrodor.UI.Android.API.Service;
using Cyrodor.UI.Core.API.Dialog;
using Cyrodor.UI.Core.API.Rating;
using Cyrodor.UI.Core.Resources;
using Android.Gms.Ads.AdManager;
using Com.Google.Ads.Interactivemedia.V3.Api;
using Communication.AppServer;
using Communication.Galaxie;
using Cyrodor.Video.Core;
using MobileAPI.Model;
using SyviRen.Android.Ads;
using SyviRen.Core;
using SyviRen.Core.Accounts;
using SyviRen.Core.Ads;
using SyviRen.Core.Cast;
using SyviRen.Core.Component;
using SyviRen.Core.Features;
using SyviRen.Core.Player;
using SyviRen.Core.Resources;
using SyviRen.Core.Settings;
using SyviRen.Core.Setup;
using SyviRen.Core.View;
using SyviRen.Core.View.HomeCollectionViews;
using SyviRen.Tests.Core;
using SyviRen.Tests.UICore;
using Xunit;

namespace SyviRen.Tests.UIAndroid
{
    /// <summary>
    /// The Android side of the UI framework (015) on the Android stand-in: the platform setup runs
    /// once, and each test puts its container and factories back in place.
    /// </summary>
    public class AndroidUITests
    {
        /// <summary>
        /// Lazy runs this block for the first test that asks and hands the same container to every
        /// later one, so the device and factory setup happens only once per process.
        /// </summary>
        private static readonly Lazy<SimpleContainer> Container = new Lazy<SimpleContainer>(() =>
        {
            // The app's start tells the UI framework the device it runs on.
            DeviceUtils.InitIsTablet(false);
            DeviceUtils.InitPlatform(Platform.Android);
            // Overriding is allowed so that a later Register for an already registered service,
            // such as the banner implementor below, does not fail.
            var container = new SimpleContainer(new SimpleContainerOptions { AllowOverriding = true, ResolveUnregisteredConcreteTypes = true });
            // The container is made the locator's provider before anything is registered, so setup
            // code that resolves through ServiceLocator finds this container.
            ServiceLocator.SetServiceProvider(container);
            // The application has no Java handle; it only serves as the context's Application, for
            // example when the preferences test asks it for shared preferences.
            var application = new TestApplication();
            // Registered as a singleton, so the preferences test and the ad helpers all receive
            // the same context.
            container.Register(() => new AndroidApplicationContext(application), Scope.Singleton);
            FactorySetup.Setup(container);
            // The banner implementor, as the app's own setup adds it.
            container.Register<IBannerAdPropertyImp, BannerAdAndroid>();
            // Later reads of Container.Value get this same instance, with every registration made
            // above.
            return container;
        });

        /// <summary>
        /// xUnit creates a new instance of this class for each test, so these steps run before
        /// every test.
        /// </summary>
        public AndroidUITests()
        {
            Looper.PrepareMainLooper();
            var container = Container.Value;
            // The player-controls test switches the locator to a FakeProvider while it builds its
            // model, and FakeProvider.Install does the same, so the container is put back for each
            // test.
            ServiceLocator.SetServiceProvider(container);
            // FakeProvider.Install replaces this static with a proxy; a fresh factory over the
            // container undoes that.
            ComponentImplementorFactory.Instance = new ComponentImplementorFactoryImp(container);
            // Instance has a non-public setter, which GetSetMethod(true) returns so it can be
            // called by reflection; the static, shared by all tests, gets a factory that forwards
            // to the current locator.
            typeof(LayoutImplementorFactory).GetProperty(nameof(LayoutImplementorFactory.Instance))
                .GetSetMethod(true).Invoke(null, new object[] { new LocatorLayoutFactory() });
            // The flag is static, and the tap test sets it too, so each test starts with it true.
            UIElement.ExecuteAction = true;
        }

        [Fact]
        public void AStackOfElementsShowsItsTextsAsChildViews()
        {
            // Vertical on the core element has to come out as vertical on the LinearLayout checked
            // below.
            var stack = new UIElementStackContainer { Orientation = Cyrodor.UI.Core.API.Property.Interface.Orientation.Vertical };
            stack.AddChild(new TextElement { Text = "Top songs" });
            stack.AddChild(new ButtonElement { Text = "Sing" });

            // The cast only succeeds if a stack container's native view is a LinearLayout.
            var root = (LinearLayout) stack.NativeElement;
            Assert.Equal(global::Android.Widget.Orientation.Vertical, root.Orientation);
            Assert.Equal(2, root.ChildCount);
            Assert.Equal("Top songs", ((TextView) root.GetChildAt(0)).Text);
            // Button derives from TextView, which is why the next line can read its text through a
            // TextView cast.
            Assert.IsType<Button>(root.GetChildAt(1));
            Assert.Equal("Sing", ((TextView) root.GetChildAt(1)).Text);

            // Removing the core child must also remove the native view, so "Sing" moves from index
            // 1 to index 0.
            stack.RemoveChildAt(0);
            Assert.Equal(1, root.ChildCount);
            Assert.Equal("Sing", ((TextView) root.GetChildAt(0)).Text);
        }

        [Fact]
        public void ALabelGivenStyledTextKeepsItsEllipsis()
        {
            // LineBreak is set before the attributed text, so the assert checks that setting the
            // text does not drop TruncateAt.End.
            var label = new TextElement { LineBreak = Cyrodor.UI.Core.API.Style.Interface.LineBreak.End };

            label.AttributedText = new Cyrodor.UI.Core.API.Component.AttributedText("Sort by Most popular");

            Assert.Equal(global::Android.Text.TextUtils.TruncateAt.End, ((TextView) label.NativeElement).Ellipsize);
        }

        [Fact]
        public void AMultilineStackStepsEachLineByItsOwnTallestChild()
        {
            var stack = new MultilineStackElement();
            stack.AddChild(new UIElementAbsoluteContainer { Width = 40, Height = 30 });
            stack.AddChild(new UIElementAbsoluteContainer { Width = 40, Height = 10 });
            stack.AddChild(new UIElementAbsoluteContainer { Width = 40, Height = 10 });
            var root = (ViewGroup) stack.NativeElement;
            // The width is exactly 100 and the height unspecified, so the stack picks its own
            // height, which Layout then uses.
            root.Measure(View.MeasureSpec.MakeMeasureSpec(100, MeasureSpecMode.Exactly), View.MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified));
            root.Layout(0, 0, 100, root.MeasuredHeight);

            // Each child takes a line of its own: the second line starts below the first, tall one.
            Assert.Equal(new[] { 0, 60, 80 }, new[] { root.GetChildAt(0).Top, root.GetChildAt(1).Top, root.GetChildAt(2).Top });
        }

        [Fact]
        public void ATapOnAButtonReachesItsClickActionAndAHiddenButtonTakesNone()
        {
            var clicks = 0;
            var screen = new UIElementAbsoluteContainer();
            var button = new ButtonElement { Text = "Play" };
            button.SetClickAction(() => clicks++);
            screen.AddChild(button);
            var root = (ViewGroup) screen.NativeElement;
            // Measure and Layout give the container its full 720 by 1280 size; without a layout
            // pass the touch dispatch below would find no child under (5, 5).
            root.Measure(View.MeasureSpec.MakeMeasureSpec(720, MeasureSpecMode.Exactly), View.MeasureSpec.MakeMeasureSpec(1280, MeasureSpecMode.Exactly));
            root.Layout(0, 0, 720, 1280);

            // The button has no position set, so the tap at (5, 5) is expected to land on it and
            // run its click action once.
            Tap(root, 5, 5);
            Assert.Equal(1, clicks);

            UIElement.ExecuteAction = true;
            // A Gone button must ignore the same tap, so the count stays at 1.
            button.Visibility = Visibility.Gone;
            Tap(root, 5, 5);
            Assert.Equal(1, clicks);
        }

        [Fact]
        public void AContextMenuWithNoArrowIsStillPlacedBesideItsAnchor()
        {
            // The layer service runs over a proxy main window; only the foreground window given as
            // the main layout matters to the computer.
            var layers = new LayerService((IUIMainWindow) Fake.Create(typeof(IUIMainWindow)));
            layers.SetMainLayout(null, new UIForegroundWindow());
            // Anchor, base container and menu are all new elements with no size set, so the
            // computation starts from zero sizes.
            var computer = new SyviRen.Core.Component.BoxMenu.ContextMenuComputer(Container.Value.GetService<IRotationService>(), layers)
            {
                Anchor = new UIElement().ToAnchor(),
                BaseContainer = new UIElementAbsoluteContainer(),
                ContextMenu = new UIElementAbsoluteContainer()
            };

            computer.UpdatePositionsValue();

            // The menu opens to the anchor's right, as it would with its arrow.
            Assert.Equal(SyviRen.Core.Component.BoxMenu.IndicatorOrientation.Left, computer.IndicatorOrientation);
        }

        [Fact]
        public void AnImageTextButtonStyleKeepsTheBackgroundColourSetForAState()
        {
            var style = new Cyrodor.UI.Core.API.Style.ImageTextButtonStyle();
            // Only the Pressed state gets a colour, so the drawable for that state has to carry
            // it.
            style.SetBackgroundColorForState(Cyrodor.UI.Core.API.Graphic.Color.RED, ControlElementState.Pressed);

            var button = new ImageTextButtonElement(style);

            // The cast requires the native background to be the framework's ElementDrawable.
            var background = (Cyrodor.UI.Android.API.Component.ElementDrawable) ((View) button.NativeElement).Background;
            // ToNative gives the platform colour, and the int cast matches it to the drawable's
            // Color for comparison.
            Assert.Equal((int) Cyrodor.UI.Core.API.Graphic.Color.RED.ToNative(), background.GetDrawableForState(ControlElementState.Pressed).Color);
        }

        [Fact]
        public void WorkPostedOnTheUIThreadQueueRunsInOrderAndCancelledWorkDoesNot()
        {
            // This is the real UI thread queue from the container, not a proxy, so posted actions
            // run only when the looper is pumped.
            var queue = ServiceLocator.GetService<IUIThreadQueue>();
            var done = new List<string>();
            Action first = () => done.Add("first");
            Action second = () => done.Add("second");
            Action third = () => done.Add("third");

            queue.Post(first);
            queue.Post(second);
            queue.Post(first);
            queue.Post(third);
            // Cancel removes only the second action; first, which was posted twice, runs twice,
            // and the order of posting is kept: first, first, third.
            queue.Cancel(second);
            Looper.PumpMain();

            Assert.Equal(new[] { "first", "first", "third" }, done);
        }

        [Fact]
        public void APreferenceReadAsAnotherTypeGivesTheDefault()
        {
            // The preferences sit on a private shared-preferences file named "tests", so a run
            // overwrites the values written by the last run.
            var preferences = new AndroidUserPreferences();
            preferences.SetUserPreferences(Container.Value.GetService<AndroidApplicationContext>().Application
                .GetSharedPreferences("tests", global::Android.Content.FileCreationMode.Private));
            var editor = preferences.Edit();
            editor.SetString("name", "Ada");
            editor.SetDate("since", new DateTime(2020, 5, 4, 3, 2, 1));
            // Nothing is read back until the edits are applied.
            editor.ApplyChanges();

            Assert.Equal("Ada", preferences.GetString("name", null));
            Assert.Equal(new DateTime(2020, 5, 4, 3, 2, 1), preferences.GetDate("since", DateTime.MinValue));
            // "name" holds a string, so reading it as an int returns the default 7 instead of
            // failing.
            Assert.Equal(7, preferences.GetInt("name", 7));
        }

        [Fact]
        public void TheRatingPromptShowsItsDialogOnTheFifthLaunch()
        {
            var container = Container.Value;
            // The dialog presenter needs an activity on screen to show the prompt.
            container.GetService<IActivityMonitor>().CurrentActivity = new global::Android.App.Activity();
            // A settable clock, so the test can move time forward without waiting.
            var clock = new SetClock();
            var preferences = new MemoryPreferences();
            var uiThread = container.GetService<IUIThreadQueue>();
            var service = new AppRatingService(container.GetService<IAppRatingImplementer>(), clock, uiThread, preferences, container.GetService<IDialogPresenter>());
            // As the app sets it up, with the prompt shown at once instead of after a few seconds.
            service.Initialize(new AppRatingSettings { PromptForFeedback = false, AppLaunchDisplayDelay = TimeSpan.Zero });
            var manager = new AppRatingManager(new AppSettings(uiThread, preferences, new ProductionBuild()), (IFavoriteManager) Fake.Create(typeof(IFavoriteManager)),
                (IAccount) Fake.Create(typeof(IAccount)), service, (IAppBackgroundManager) Fake.Create(typeof(IAppBackgroundManager)));

            // The first launch comes at the clock's start time; the next three come three days
            // later.
            manager.AppLaunched();
            clock.Time = clock.Time.AddDays(3);
            for (var launch = 2; launch <= 4; launch++)
            {
                manager.AppLaunched();
            }
            // With a zero display delay, any prompt would be posted to the looper, so pumping here
            // shows that four launches produce no dialog.
            Looper.PumpMain();
            Assert.Empty(global::Android.App.Dialog.Showing);

            manager.AppLaunched();
            Looper.PumpMain();

            // Single also returns the dialog, which holds the prompt text and the three button
            // labels, read in view-tree order.
            var dialog = Assert.Single(global::Android.App.Dialog.Showing);
            var texts = Texts(dialog.ContentView);
            // Dismissing before the assert leaves no dialog in Dialog.Showing if the texts turn
            // out different.
            dialog.Dismiss();
            Assert.Equal(new[] { CyrodorStrings.AppReviewPrompt, CyrodorStrings.Yes, CyrodorStrings.Later, CyrodorStrings.DontAsk }, texts);
        }

        [Fact]
        public void ABannerIsRequestedOnceTheConsentStepEndsHiddenOnNoFillAndRequestedForANewTabScreen()
        {
            var config = new AppConfig();
            // The tag becomes the banner's AdUnitId, checked below.
            config.SetApplicationConfig(new ApplicationConfig { AdsConfig = new AdsConfig { TagBanner = "banner-tag", BannerAdsDurationInSec = 30 } });
            var element = new BannerAdElement();
            // The manager is disposable; using ends it even when an assert fails.
            using (var manager = NewBannerAdsManager(config))
            {
                // 320 by 50 is the size the banner is requested at.
                manager.SetBannerAd(element, new Cyrodor.UI.Core.API.Structure.Size(320, 50));
                manager.IsAdVisibleInApp = true;
                // PumpMain is repeated until it reports nothing run, because each step posts the
                // next: consent ends, the banner is requested, then the no-fill answer arrives.
                while (Looper.PumpMain() > 0)
                {
                }

                // The ads stand-in answers no fill: the banner was asked for, then paused and hidden.
                var banner = Assert.IsType<AdManagerAdView>(((ViewGroup) element.NativeElement).GetChildAt(0));
                // The ad view is the first child of the element's native view group, and its unit
                // id comes from the config's TagBanner.
                Assert.Equal("banner-tag", banner.AdUnitId);
                Assert.True(banner.IsPaused);
                Assert.Equal(ViewStates.Gone, banner.Visibility);

                // A new tab screen (after a log-in) hands its own element over and gets its banner too.
                var next = new BannerAdElement();
                // The order mirrors a tab screen swap: hide, reset, hand over the new element,
                // then show again, which triggers a new request for it.
                manager.IsAdVisibleInApp = false;
                manager.Reset();
                manager.SetBannerAd(next, new Cyrodor.UI.Core.API.Structure.Size(320, 50));
                manager.IsAdVisibleInApp = true;
                while (Looper.PumpMain() > 0)
                {
                }

                // The new element has its own ad view, which is paused after the same no-fill
                // answer.
                Assert.True(Assert.IsType<AdManagerAdView>(((ViewGroup) next.NativeElement).GetChildAt(0)).IsPaused);
            }
        }

        [Fact]
        public void AnAdsManagerThatLoadsAfterThePrerollTimedOutIsDropped()
        {
            var played = new List<bool>();
            var ima = NewImaManager();
            // played receives the callback's result each time the callback is called, so its
            // contents show how often it was called and with what.
            ima.TryPlayAdAndThen("preroll-tag", played.Add);

            // The load timeout ends the preroll; the ads manager only loads afterwards.
            Fake.Posted.Last()();
            // The late load must neither start the ad nor call the callback again, so played holds
            // one false.
            ima.OnAdsManagerLoaded(F<IAdsManagerLoadedEvent>());

            Assert.Equal(new[] { false }, played);
        }

        [Fact]
        public void APrerollRequestedAfterAFailedOneIsNotEndedByTheFailedOnesTimeout()
        {
            var played = new List<bool>();
            var ima = NewImaManager();
            ima.TryPlayAdAndThen("preroll-tag", played.Add);
            // The ads stand-in's error ends the first preroll.
            while (Looper.PumpMain() > 0)
            {
            }

            // Fake.Posted is static and keeps actions from other tests, so only those whose target
            // is this manager count as the first request's timeouts.
            var firstTimeouts = Fake.Posted.Where(action => action?.Target == ima).ToArray();
            ima.TryPlayAdAndThen("preroll-tag", played.Add);
            // Running the old timeouts after the second request must not end it; played keeps only
            // the false from the first request.
            foreach (var timeout in firstTimeouts) timeout();

            Assert.Equal(new[] { false }, played);
        }

        [Fact]
        public void AnAdErrorAfterThePrerollStartedHandsBackToTheSong()
        {
            var played = new List<bool>();
            var ima = NewImaManager();
            ima.TryPlayAdAndThen("preroll-tag", played.Add);
            // The ads manager loads and the ad starts, so the later error hits an ad that is
            // already playing.
            ima.OnAdsManagerLoaded(F<IAdsManagerLoadedEvent>());
            ima.OnAdEvent(new AdStarted());

            // The ads stand-in's error comes once the ad is playing.
            while (Looper.PumpMain() > 0)
            {
            }

            // The error must still call the callback once, with false, so the song can go on.
            Assert.Equal(new[] { false }, played);
        }

        [Fact]
        public void ABannerShownBeforeTheAppConfigArrivesIsRequestedOnceItArrives()
        {
            // The config starts empty, with no ads settings and no banner tag.
            var config = new AppConfig();
            var element = new BannerAdElement();
            using (var manager = NewBannerAdsManager(config))
            {
                manager.SetBannerAd(element, new Cyrodor.UI.Core.API.Structure.Size(320, 50));
                manager.IsAdVisibleInApp = true;
                // The consent step ends before the app config comes.
                while (Looper.PumpMain() > 0)
                {
                }

                // The config arrives only after the consent step has ended; this must trigger the
                // request that could not be made before.
                config.SetApplicationConfig(new ApplicationConfig { AdsConfig = new AdsConfig { TagBanner = "banner-tag", BannerAdsDurationInSec = 30 } });
                while (Looper.PumpMain() > 0)
                {
                }

                Assert.Equal("banner-tag", Assert.IsType<AdManagerAdView>(((ViewGroup) element.NativeElement).GetChildAt(0)).AdUnitId);
            }
        }

        [Fact]
        public void ContactUsShowsThePrivacyFooter()
        {
            using (var view = new ContactUsInfoView())
            {
                // The footer is the format string filled with the privacy email, looked for among
                // all texts in the view tree.
                Assert.Contains(string.Format(Strings.ContactUsFooterText, Strings.ContactUsPrivacyEmail), Texts((View) view.CreateView().NativeElement));
            }
        }

        [Fact]
        public void AHeroBannerRefreshedWithFewerPagesSelectsItsLastDot()
        {
            var banner = new HeroBannerView();
            banner.CreateView();
            // Three dots are created, one for each page.
            banner.PopulatePagerIndicator(3);
            // The user swipes to the third page, then the section comes back with two.
            ((CollectionElement) banner.HeroBannerPager).OnSnap(2);

            // With index 2 and only two pages, the index has to move to the last dot, 2 - 1 = 1,
            // instead of pointing past the end.
            banner.PopulatePagerIndicator(2);

            Assert.Equal(2, banner.PagerIndicator.ChildCount);
            Assert.Equal(1, banner.IndicatorIndex);
        }

        [Fact]
        public void ATabMenuToldToHideItsBannerBeforeItIsBuiltBuildsItHidden()
        {
            var container = Container.Value;
            using (var view = new TabMenuPhoneView(container.GetService<ILayerService>(), container.GetService<IUIThreadQueue>()))
            {
                // The banner feature goes away before the tab menu is first shown.
                view.BannerAdVisibility = false;
                // Pumping runs any work the setter posted before the view exists, so CreateView
                // has to honour the value it left.
                while (Looper.PumpMain() > 0)
                {
                }

                view.CreateView();
                Assert.Equal(Visibility.Gone, view.BannerAdElement.Visibility);
            }
        }

        [Fact]
        public void ThePlayerControlsSetUpOnASongAlreadyPlayingShowItsLength()
        {
            // The player model's video player is built over a fake native player.
            ServiceLocator.SetServiceProvider(new FakeProvider());
            var model = Players.Model(new SongQueue(), F<IDLNAPlayerManager>(), F<ICastDeviceManager>());
            ServiceLocator.SetServiceProvider(Container.Value);
            var video = (VideoPlayerController) model.VideoPlayer.NativeVideoPlayer;
            // The URL is only something to load; the proxy player does not fetch it.
            video.LoadVideo("http://127.0.0.1/v.mp4", true);
            ((IVideoPlayerStateChangeDelegate) video).OnAssetDurationChange(90000);
            ((IVideoPlayerStateChangeDelegate) video).OnAssetReady();
            var controls = new PlayerControlView();

            // Initialize comes after the song is already ready, so the controls must read the
            // length from the current state and not wait for a new event.
            new SKPlayerController(F<IUIThreadQueue>(), F<ILayerService>(), new PlayerButtonManager(model, new SongQueue()),
                F<ICastDevicesPopup>(), F<ICastDeviceManager>()).Initialize(controls, model);

            Assert.Equal("1:30", controls.TotalTime.Text);
        }

        /// <summary>
        /// Shorthand for a Fake proxy of an interface type T.
        /// </summary>
        private static T F<T>() => (T) Fake.Create(typeof(T));

        [Fact]
        public void AListWithANextPageShowsTheLoaderCellWithoutPagingBeingSet()
        {
            var pagesAsked = 0;
            // The cell creator returns null and every row is 10 high; only the count and the
            // loader cell are checked.
            var adapter = new ListAdapter(model => null, model => 10f)
            {
                ItemList = ImmutableList.Create((ICellModel) Fake.Create(typeof(ICellModel))),
                HasNextPage = true,
                GetNextPage = () => pagesAsked++
            };

            // One item plus the loader cell, which is added because HasNextPage is true: 1 + 1 =
            // 2.
            Assert.Equal(2, adapter.GetItemCount());
            // Asking for the loader cell at index 1 requests the next page once, without any
            // paging setting.
            Assert.NotNull(adapter.GetCellView(null, 1));
            Assert.Equal(1, pagesAsked);
        }

        /// <summary>
        /// Feature service for the banner tests: only AdsBanner is on, and nothing here ever raises
        /// FeaturesChanged.
        /// </summary>
        private sealed class BannerFeature : IFeatureService
        {
            /// <summary>
            /// The empty handler lets the event be invoked even when nobody has subscribed.
            /// </summary>
            public event Action FeaturesChanged = () => { };

            public void ForceFeatures(List<ForceFeature> features) { }

            public bool HasFeature(Feature feature) => feature == Feature.AdsBanner;
        }

        /// <summary>
        /// Derives from Java.Lang.Object because IAdEvent is a Java-bound interface; only its Type,
        /// Started, is given.
        /// </summary>
        private sealed class AdStarted : Java.Lang.Object, IAdEvent
        {
            public AdEventAdEventType Type => AdEventAdEventType.Started;
        }

        /// <summary>The IMA wrapper with its timeouts kept in Fake.Posted, so a test runs them itself.</summary>
        private static ImaManagerAndroid NewImaManager()
        {
            var container = Container.Value;
            var layers = new LayerService(F<IUIMainWindow>());
            // The preroll layer manager is given a layer under this name.
            layers.AddLayer("preroll_layer", new UIForegroundWindow());
            // The layer manager posts on the real UI queue, while the IMA manager posts on a
            // proxy, so its timeouts wait in Fake.Posted.
            return new ImaManagerAndroid(container.GetService<AndroidApplicationContext>(), F<IActivityMonitor>(),
                new PrerollLayerManager(layers, container.GetService<IUIThreadQueue>()), F<IUIThreadQueue>(), F<IAppServerFactory>());
        }

        /// <summary>The banner manager over the Android consent step, with an activity on the screen.</summary>
        private static BannerAdsManager NewBannerAdsManager(AppConfig config)
        {
            var container = Container.Value;
            // The consent step needs an activity on screen.
            container.GetService<IActivityMonitor>().CurrentActivity = new global::Android.App.Activity();
            var uiThread = container.GetService<IUIThreadQueue>();
            // The settings run on in-memory preferences, so nothing stored by other tests affects
            // the banner.
            return new BannerAdsManager(uiThread, config, F<IAdsCustomParam>(), new AppSettings(uiThread, new MemoryPreferences(), new ProductionBuild()),
                new BannerFeature(), F<IAppBackgroundManager>(), new AdsConsentManagerAndroid(container.GetService<IActivityService>()));
        }

        /// <summary>
        /// Walks the tree depth first: a view's own text comes before its children's, and children
        /// are taken in index order.
        /// </summary>
        private static List<string> Texts(View view)
        {
            var texts = new List<string>();
            if (view is TextView text) texts.Add(text.Text);
            for (var i = 0; view is ViewGroup group && i < group.ChildCount; i++) texts.AddRange(Texts(group.GetChildAt(i)));
            return texts;
        }

        private static void Tap(View root, float x, float y)
        {
            // Down at time 0 and up at time 10 at the same point form a tap; both go to the root,
            // which passes them on to the child under the point.
            root.DispatchTouchEvent(MotionEvent.Obtain(0, 0, MotionEventActions.Down, x, y, 0));
            root.DispatchTouchEvent(MotionEvent.Obtain(0, 10, MotionEventActions.Up, x, y, 0));
        }

        private sealed class TestApplication : CyrodorApplication
        {
            /// <summary>
            /// A zero handle with DoNotTransfer gives an application object with no Java instance
            /// behind it.
            /// </summary>
            public TestApplication() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
            {
            }

            /// <summary>
            /// No view models are made; the tests use none.
            /// </summary>
            public override Cyrodor.UI.Core.API.ViewModel.Model CreateViewModel(string key, Type viewModelType) => null;
        }

        /// <summary>
        /// Resolves the layout factory from the current service locator on each call, so the tests
        /// that install other services keep working whatever ran first.
        /// </summary>
        private sealed class LocatorLayoutFactory : ILayoutImplementorFactory
        {
            /// <summary>
            /// Resolved again on each call, so a provider installed later is used from then on.
            /// </summary>
            private static ILayoutImplementorFactory Current => ServiceLocator.GetService<ILayoutImplementorFactory>();

            public ILayoutProperty MakeAbsoluteLayoutProperty(IUIElement element) => Current.MakeAbsoluteLayoutProperty(element);

            public ILayoutProperty MakeConstraintLayoutProperty(IUIElement element) => Current.MakeConstraintLayoutProperty(element);

            public ILinearLayoutProperty MakeLinearLayoutProperty(IUIElement element) => Current.MakeLinearLayoutProperty(element);
        }
    }
}
