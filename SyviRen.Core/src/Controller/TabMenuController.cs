/*
 * Hosts a four-tab shell for home, player, search and my karaoke, where each tab owns its own
 * NavigationController stack and all stacks share this controller's view container and header.
 * Only the current stack's top controller has its view in the container: OnTabPressed pauses the
 * old top, swaps the views and resumes the new one, and this shell's own pause and resume calls
 * are forwarded to whichever top is shown. Tab switches and in-stack navigation both feed
 * LogNavigationEvent, which reports page changes with time on screen. Banner ad visibility follows
 * a feature flag and is forced off on the player tab. OnCreateHeaderComponents must create the
 * stacks before SetupView roots home.
 */
using System;
using Communication.Galaxie;
using SyviRen.Core.Ads;
using SyviRen.Core.Component;
using SyviRen.Core.Controller.Login;
using SyviRen.Core.Features;
using SyviRen.Core.Logging;
using SyviRen.Core.Model;
using SyviRen.Core.Navigation;
using SyviRen.Core.Player;
using SyviRen.Core.Resources;
using SyviRen.Core.Settings;
using SyviRen.Core.Values;
using Cyrodor.UI.Core.API.Animation;
using Cyrodor.UI.Core.API.Animation.Implementation;
using Cyrodor.UI.Core.API.Controller;
using Cyrodor.UI.Core.API.Utils;
using Cyrodor.UI.Core.API.Service;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Container;

namespace SyviRen.Core.Controller
{
    public class TabMenuController : SKController<TabMenuModel, ITabMenuView>
    {
        private readonly IBannerAdsManager bannerAdsManager;
        private readonly IDisplayTimeKeeper displayTimeKeeper;
        private readonly IFeatureService featureService;
        private readonly IFlowNavigationHelper flowNavigationHelper;
        private readonly ILogEvents logEvents;
        private readonly ISongQueue songQueue;
        /// <summary>
        /// Stack whose top view currently fills the view container. It is null until the first tab
        /// is shown and is set only after a switch succeeds.
        /// </summary>
        private NavigationController currentNavigationController;
        private ITabMenuItem currentSelectedTab;
        private ITranslateAnimation expandTabMenuAnimation;
        private FloatPropertyAnimation expandTabTitleAnimation;
        /// <summary>
        /// Cached AdsBanner feature flag, refreshed by OnFeaturesChanged.
        /// </summary>
        private bool hasBannerAds;
        private NavigationController homeNavigationController;
        /// <summary>
        /// Set in Dispose so that tab presses arriving later do nothing.
        /// </summary>
        private bool isDisposed;
        private NavigationController myKaraokeNavigationController;
        /// <summary>
        /// Kept so that log-out can pause and dispose the player before its stack is replaced.
        /// </summary>
        private PlayerController playerController;
        private NavigationController playerNavigationController;
        private NavigationController searchNavigationController;
        /// <summary>
        /// True while the tablet tab menu shows its titles; flipped on each ExpandTabMenu call.
        /// </summary>
        private bool tabExpanded;

        public TabMenuController(TabMenuModel model, ITabMenuView viewHolder, ControllerConstructorParams constructorParams,
            IFlowNavigationHelper flowNavigationHelper, IDisplayTimeKeeper displayTimeKeeper, ILogEvents logEvents, ISongQueue songQueue, IBannerAdsManager bannerAdsManager, IFeatureService featureService)
            : base(model, viewHolder, constructorParams)
        {
            PageID = "Page_TabMenu";
            CommandManager.SetTabMenuController(this);
            this.flowNavigationHelper = InstanceHolder.Hold(flowNavigationHelper);
            this.displayTimeKeeper = InstanceHolder.Hold(displayTimeKeeper);
            this.logEvents = InstanceHolder.Hold(logEvents);
            this.songQueue = InstanceHolder.Hold(songQueue);
            this.bannerAdsManager = InstanceHolder.Hold(bannerAdsManager);
            this.featureService = InstanceHolder.Hold(featureService);

            // The banner state is read once here. Later changes arrive through FeaturesChanged,
            // and Dispose unsubscribes from it.
            hasBannerAds = featureService.HasFeature(Feature.AdsBanner);
            this.featureService.FeaturesChanged += OnFeaturesChanged;
        }

        public void ExpandTabMenu()
        {
            // Stops a title fade still running from the previous toggle, since a new fade replaces
            // it below.
            expandTabTitleAnimation?.Cancel();

            // The widest of the four tab titles decides how far the menu must slide to show them.
            int maxTextWidth = Math.Max(ViewHolder.HomeTab.Title.TextWidth, Math.Max(Math.Max(ViewHolder.PlayerTab.Title.TextWidth, ViewHolder.SearchTab.Title.TextWidth),
                ViewHolder.MyKaraokeTab.Title.TextWidth));

            ViewHolder.TabTitleContainer.Visibility = Visibility.Visible;

            // For example, with a tab height of 80, a widest title of 120 and side padding of 16,
            // translateFrom is 80 - 136 = -56. Expanding then slides from -56 to 80, and
            // collapsing slides from 80 back to -56.
            int translateFrom = Dimensions.TAB_HEIGHT - (maxTextWidth + PaddingDimensions.SIDE_PADDING);
            int translateTo = Dimensions.TAB_HEIGHT;

            expandTabMenuAnimation.TranslateFromTo(tabExpanded ? translateTo : translateFrom, tabExpanded ? translateFrom : translateTo, 0, 0);

            // The flag is flipped before the title animation is built, because
            // CreateExpandTabTitleAnimation reads it. It then picks a fade in (to opacity 1 after
            // a delay of 100) or a fade out (to 0 at once).
            tabExpanded = !tabExpanded;

            expandTabTitleAnimation = CreateExpandTabTitleAnimation();

            expandTabMenuAnimation.Start();
            expandTabTitleAnimation.Start();
        }

        public void NavigateToHomeTab()
        {
            bool wasEmpty = false;

            // SetupView normally roots home. An empty stack here gets a new HomeController root,
            // and because it is freshly rooted it is passed as skipLog, so no tab-switch event is
            // logged.
            if (homeNavigationController.Controllers.Count == 0)
            {
                homeNavigationController.SetRoot<HomeController>();
                wasEmpty = true;
            }

            OnTabPressed(homeNavigationController, wasEmpty);
            CurrentSelectedTab = ViewHolder.HomeTab;
            // On home, search and my karaoke the banner follows the feature flag.
            ChangeBannerAdVisibility(hasBannerAds);
        }

        public void NavigateToPlayerTab()
        {
            var wasEmpty = false;

            if (playerNavigationController.Controllers.Count == 0)
            {
                // The player controller is fetched once per stack, given a back-reference to this
                // shell and kept in a field for log-out teardown.
                playerController = ServiceLocator.GetService<PlayerController>();
                playerController.TabMenuController = this;
                playerNavigationController.SetRoot(playerController);
                wasEmpty = true;
            }

            OnTabPressed(playerNavigationController, wasEmpty);
            CurrentSelectedTab = ViewHolder.PlayerTab;
            // The banner is always hidden on the player tab.
            ChangeBannerAdVisibility(false);
        }

        public override bool OnBackPressed()
        {
            // An open overlay menu takes the back press first and is closed by toggling its state.
            if (ViewHolder.OverlayMenu != null && ViewHolder.OverlayMenu.IsShowing())
            {
                ViewHolder.OverlayMenu.ChangeState();
                return true;
            }

            // Otherwise the current tab's stack handles back. With no tab shown yet, the press is
            // reported as not handled.
            return currentNavigationController?.NavigateBack() ?? false;
        }

        public void PushControllerToHome(IController controller, bool animated)
        {
            // Switches to the home tab first when another tab is selected, so the pushed
            // controller lands in the stack that is on screen.
            if (CurrentSelectedTab != ViewHolder.HomeTab)
            {
                NavigateToHomeTab();
            }

            homeNavigationController.Push(controller, animated);
        }

        protected override bool ExtendUnderNavBar => true;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                expandTabMenuAnimation?.Dispose();
                expandTabMenuAnimation = null;

                expandTabTitleAnimation?.Dispose();
                expandTabTitleAnimation = null;

                // Each tab stack is torn down with its controllers paused and disposed; see
                // DestroyNavigationController.
                DestroyNavigationController(homeNavigationController);
                DestroyNavigationController(playerNavigationController);
                DestroyNavigationController(searchNavigationController);
                DestroyNavigationController(myKaraokeNavigationController);

                bannerAdsManager.Reset();
                // Unsubscribing here balances the constructor's subscription. isDisposed then
                // stops OnTabPressed from acting on later calls.
                featureService.FeaturesChanged -= OnFeaturesChanged;
                isDisposed = true;
            }

            base.Dispose(disposing);
        }

        protected override void DoBinding(Binding bindingView)
        {
            base.DoBinding(bindingView);

            // Guest and subscription changes both refresh the overlay menu's buttons through the
            // same handler.
            bindingView.Bind(nameof(Model.IsSubscribed), OnGuestOrSubscribedChanged);
            bindingView.Bind(nameof(Model.IsGuest), OnGuestOrSubscribedChanged);
        }

        protected override void OnCreateHeaderComponents()
        {
            base.OnCreateHeaderComponents();

            var header = (SKHeader) NavigationController.Header;
            // The overlay menu button toggles the menu open or closed.
            header.OverlayMenuButtonAction = () => { ViewHolder.OverlayMenu.ChangeState(); };

            HeaderComponents.LeftNavigationItem = null;

            // On tablets the header burger expands or collapses the side tab menu.
            if (DeviceUtils.IsTablet)
            {
                header.BurgerButtonAction = ExpandTabMenu;
            }

            // The four tab stacks are created here, and SetupNavigationController wires each one
            // to the shared view container and header. SetupView expects them to exist when it
            // roots the home tab.
            homeNavigationController = ServiceLocator.GetService<NavigationController>();
            SetupNavigationController(homeNavigationController);
            myKaraokeNavigationController = ServiceLocator.GetService<NavigationController>();
            SetupNavigationController(myKaraokeNavigationController);
            playerNavigationController = ServiceLocator.GetService<NavigationController>();
            SetupNavigationController(playerNavigationController);
            searchNavigationController = ServiceLocator.GetService<NavigationController>();
            SetupNavigationController(searchNavigationController);

            // Header back goes through this shell's own outer NavigationController, not through
            // the current tab's stack.
            header.BackAction = () => NavigationController.NavigateBack();
        }

        protected override void OnCreateView()
        {
            base.OnCreateView();

            // The banner element is optional in the view, and the ads manager is given one only
            // when it exists.
            if (ViewHolder.BannerAdElement != null)
            {
                bannerAdsManager.SetBannerAd(ViewHolder.BannerAdElement, ViewHolder.BannerAdSize);
            }
        }

        protected override void OnPause()
        {
            base.OnPause();

            // Expects a tab to be shown already; the visible tab page is paused along with the
            // shell.
            currentNavigationController.TopController.Pause();

            // Copies the visible tab page's left item, title and header visibility onto this
            // shell's header components. The header shown while the shell pauses then matches that
            // page.
            HeaderComponents.LeftNavigationItem = currentNavigationController.TopController.HeaderComponents.LeftNavigationItem;
            HeaderComponents.Title = currentNavigationController.TopController.HeaderComponents.Title;
            HeaderComponents.Visibility = currentNavigationController.TopController.HeaderComponents.Visibility;

            // The banner is hidden while the shell is paused.
            ChangeBannerAdVisibility(false);
        }

        protected override void OnPauseTransitionCompleted()
        {
            base.OnPauseTransitionCompleted();

            currentNavigationController.TopController.PauseTransitionComplete();
        }

        protected override void OnResume()
        {
            base.OnResume();

            // The first resume shows the home stack rooted in SetupView, with logging skipped.
            // Later resumes resume the page already on top of the current tab.
            if (currentNavigationController == null)
            {
                OnTabPressed(homeNavigationController, true);
            }
            else
            {
                currentNavigationController.TopController.Resume();
            }

            // With a visible header, both menu buttons are restored here (the burger only on
            // tablets), undoing the hiding done before pushing account, settings or about pages. A
            // hidden header waits for OnResumeTransitionCompleted.
            if (HeaderComponents.Visibility == Visibility.Visible)
            {
                var header = (SKHeader) NavigationController.Header;
                header.OverlayMenuButtonVisible = true;
                header.BurgerButtonVisible = DeviceUtils.IsTablet;
            }

            // The banner returns only when the feature is on and the player tab is not selected.
            ChangeBannerAdVisibility(hasBannerAds && CurrentSelectedTab != ViewHolder.PlayerTab);
        }

        protected override void OnResumeTransitionCompleted()
        {
            base.OnResumeTransitionCompleted();

            if (HeaderComponents.Visibility != Visibility.Visible)
            {
                var header = (SKHeader) NavigationController.Header;
                header.OverlayMenuButtonVisible = true;
                header.BurgerButtonVisible = DeviceUtils.IsTablet;
            }

            // The null checks let this run even when no tab or top controller is shown.
            currentNavigationController?.TopController?.ResumeTransitionComplete();
        }

        protected override void SetupView()
        {
            base.SetupView();

            if (DeviceUtils.IsTablet)
            {
                // On tablets, taps on the tab strip and on the shrink view both toggle the side
                // menu.
                ViewHolder.TabContainer.SetClickAction(ExpandTabMenu, true);
                ViewHolder.ShrinkTabContainerView.SetClickAction(ExpandTabMenu, true);
            }

            IOverlayMenuView overlay = ViewHolder.OverlayMenu;
            var header = (SKHeader) NavigationController.Header;

            overlay.AddItemAction(OverlayMenuItem.AccountAndSettings, () =>
            {
                // Pages pushed onto the outer stack hide both header buttons; OnResume shows them
                // again when the shell returns.
                header.OverlayMenuButtonVisible = false;
                header.BurgerButtonVisible = false;

                NavigationController.Push<AccountAndSettingsController>();

                overlay.FadeMenuOut();
            });

            overlay.AddItemAction(OverlayMenuItem.FAQ, () =>
            {
                flowNavigationHelper.CommandManager.NavigateToFAQ();
                overlay.FadeMenuOut();
            });

            overlay.AddItemAction(OverlayMenuItem.ContactUs, () =>
            {
                flowNavigationHelper.CommandManager.NavigateToContactUsInfo(ContactUsGoBackPage.MainPage);
                overlay.FadeMenuOut();
            });

            overlay.AddItemAction(OverlayMenuItem.About, () =>
            {
                header.OverlayMenuButtonVisible = false;
                header.BurgerButtonVisible = false;

                NavigationController.Push<AboutController>();
                overlay.FadeMenuOut();
            });

            overlay.AddItemAction(OverlayMenuItem.LogOut, () =>
            {
                overlay.FadeMenuOut();
                Model?.LogOff();
                // Log-out leaves the player tab before tearing it down, so the stack being
                // disposed is never the one on screen.
                if (currentNavigationController == playerNavigationController)
                {
                    NavigateToHomeTab();
                }

                // The player is paused and disposed, and the old stack is detached from OnNavigate
                // and disposed. A fresh empty stack takes its place, so the next visit to the
                // player tab builds a new PlayerController. The song queue is emptied last.
                playerController?.Pause();
                playerController?.Dispose();
                playerController = null;
                playerNavigationController.OnNavigate -= OnNavigate;
                playerNavigationController.Dispose();
                playerNavigationController = ServiceLocator.GetService<NavigationController>();
                SetupNavigationController(playerNavigationController);
                songQueue.Clear();
            });

            overlay.AddItemAction(OverlayMenuItem.LogIn, () =>
            {
                flowNavigationHelper.StartLoginFlowWithLog(PageID, LoginViewMode.Login);
                overlay.FadeMenuOut();
            });

            overlay.AddItemAction(OverlayMenuItem.CreateAccount, () =>
            {
                flowNavigationHelper.StartLoginFlowWithLog(PageID, LoginViewMode.CreateAccount);
                overlay.FadeMenuOut();
            });

            overlay.AddItemAction(OverlayMenuItem.Subscribe, () =>
            {
                flowNavigationHelper.StartSubscriptionFlowWithLog(PageID);
                overlay.FadeMenuOut();
            });

            // Home is rooted here and marked selected; the first OnResume then shows it.
            var homeController = ServiceLocator.GetService<HomeController>();
            homeController.TabMenuController = this;
            homeNavigationController.SetRoot(homeController);
            CurrentSelectedTab = ViewHolder.HomeTab;

            ViewHolder.HomeTab.SetClickAction(NavigateToHomeTab, true);
            ViewHolder.PlayerTab.SetClickAction(NavigateToPlayerTab, true);
            ViewHolder.SearchTab.SetClickAction(NavigateToSearchTab, true);
            ViewHolder.MyKaraokeTab.SetClickAction(NavigateToMyKaraokeTab, true);

            if (DeviceUtils.IsTablet)
            {
                // On tablets the tab titles take taps too and select the same tabs.
                ViewHolder.HomeTab.Title.SetClickAction(NavigateToHomeTab, true);
                ViewHolder.PlayerTab.Title.SetClickAction(NavigateToPlayerTab, true);
                ViewHolder.SearchTab.Title.SetClickAction(NavigateToSearchTab, true);
                ViewHolder.MyKaraokeTab.Title.SetClickAction(NavigateToMyKaraokeTab, true);
            }

            // Built once; ExpandTabMenu sets its from and to values before each run.
            expandTabMenuAnimation = CreateExpandTabMenuAnimation();

            // Sets the overlay buttons for the current guest and subscription state before any
            // binding change arrives.
            OnGuestOrSubscribedChanged();

            ViewHolder.BannerAdVisibility = hasBannerAds;
        }

        /// <summary>
        /// Setting the selected tab also refreshes every tab's highlight.
        /// </summary>
        private ITabMenuItem CurrentSelectedTab
        {
            get => currentSelectedTab;
            set
            {
                currentSelectedTab = value;
                ChangeSelectedTab();
            }
        }

        private void ChangeBannerAdVisibility(bool visible)
        {
            // Keeps the ads manager's visibility flag and the view's banner in step.
            bannerAdsManager.IsAdVisibleInApp = visible;
            ViewHolder.BannerAdVisibility = visible;
        }

        private void ChangeSelectedTab()
        {
            // Exactly one tab is highlighted when the value is one of the four. Any other value,
            // such as null, clears all highlights.
            ViewHolder.HomeTab.Selected = currentSelectedTab == ViewHolder.HomeTab;
            ViewHolder.PlayerTab.Selected = currentSelectedTab == ViewHolder.PlayerTab;
            ViewHolder.SearchTab.Selected = currentSelectedTab == ViewHolder.SearchTab;
            ViewHolder.MyKaraokeTab.Selected = currentSelectedTab == ViewHolder.MyKaraokeTab;
        }

        private ITranslateAnimation CreateExpandTabMenuAnimation()
        {
            // No offsets are set here, since ExpandTabMenu supplies them on each toggle. Its
            // duration of 250 outlasts the title fade of 150.
            return new TranslateAnimation(ViewHolder.TabTitleContainer)
            {
                Duration = 250,
                Interpolator = AnimationEasing.EaseInOut
            };
        }

        private FloatPropertyAnimation CreateExpandTabTitleAnimation()
        {
            // Fades all four tab titles together: the getter reads the first title's opacity as
            // the shared current value, and the setter writes each new value to every title.
            // Easing, target and delay are fixed from tabExpanded at build time, so ExpandTabMenu
            // must flip that flag first.
            IUIElementContainer tabTitleContainer = ViewHolder.TabTitleContainer;
            ITextElement[] tabs =
            {
                ViewHolder.HomeTab.Title, ViewHolder.PlayerTab.Title, ViewHolder.SearchTab.Title, ViewHolder.MyKaraokeTab.Title
            };

            var translateAnimation = new FloatPropertyAnimation(tabTitleContainer)
            {
                PropertyGetter = () => tabs[0].Opacity,
                PropertySetter = v =>
                {
                    foreach (ITextElement tab in tabs)
                    {
                        tab.Opacity = v;
                    }
                },
                Duration = 150,
                Interpolator = tabExpanded ? AnimationEasing.EaseOut : AnimationEasing.EaseInOut,
                ToValue = tabExpanded ? 1f : 0f,
                StartDelay = tabExpanded ? 100 : 0
            };

            return translateAnimation;
        }

        private void DestroyNavigationController(NavigationController navController)
        {
            // Each controller is paused, finishes its pause transition and is disposed before the
            // stack itself is disposed.
            foreach (IController controller in navController.Controllers)
            {
                controller.Pause();
                controller.PauseTransitionComplete();
                controller.Dispose();
            }

            navController.Dispose();
        }

        private void LogNavigationEvent(ISKController fromController, ISKController toController)
        {
            // Display time is updated before it is read and reset afterwards, so each event
            // carries only the time spent on the page being left. fromController may be null when
            // nothing was shown before, but toController must not be.
            displayTimeKeeper.Update();

            logEvents.MakePageNavigationLogEvent(new NavigationEvent
            {
                PageId = fromController?.PageID,
                DestinationPageId = toController.PageID,
                NavigationEventOption = toController.NavigationInfo,
                TotalUptime = displayTimeKeeper.DisplayTime
            });

            displayTimeKeeper.Reset();
        }

        private void NavigateToMyKaraokeTab()
        {
            bool wasEmpty = false;

            if (myKaraokeNavigationController.Controllers.Count == 0)
            {
                MyKaraokeController myKaraoke = ServiceLocator.GetService<MyKaraokeController>();
                myKaraoke.TabMenuController = this;
                myKaraokeNavigationController.SetRoot(myKaraoke);
                wasEmpty = true;
            }

            OnTabPressed(myKaraokeNavigationController, wasEmpty);
            CurrentSelectedTab = ViewHolder.MyKaraokeTab;
            ChangeBannerAdVisibility(hasBannerAds);
        }

        private void NavigateToSearchTab()
        {
            bool wasEmpty = false;

            if (searchNavigationController.Controllers.Count == 0)
            {
                SearchController search = ServiceLocator.GetService<SearchController>();
                search.TabMenuController = this;
                searchNavigationController.SetRoot(search);
                wasEmpty = true;
            }

            OnTabPressed(searchNavigationController, wasEmpty);
            CurrentSelectedTab = ViewHolder.SearchTab;
            ChangeBannerAdVisibility(hasBannerAds);
        }

        private void OnFeaturesChanged()
        {
            bool hasFeature = featureService.HasFeature(Feature.AdsBanner);

            // Acts only when the AdsBanner flag actually changes, then applies the new value to
            // the banner at once.
            if (hasBannerAds != hasFeature)
            {
                hasBannerAds = hasFeature;
                ChangeBannerAdVisibility(hasBannerAds);
            }
        }

        private void OnGuestOrSubscribedChanged()
        {
            ViewHolder.OverlayMenu.ChangeButtonsVisibility(Model.IsGuest, Model.IsSubscribed);
        }

        private void OnNavigate(object sender, OnNavigationEventArgs onNavigationEventArgs)
        {
            // Handles navigation inside any tab stack. Both controllers are cast to ISKController,
            // so every controller in these stacks must implement it.
            LogNavigationEvent((ISKController) onNavigationEventArgs.FromController, (ISKController) onNavigationEventArgs.ToController);
        }

        private void OnTabPressed(NavigationController navigationControllerToShow, bool skipLog)
        {
            // A disposed shell ignores the call.
            if (isDisposed)
            {
                return;
            }

            // Pressing the tab already shown pops that stack back to its root with animation
            // instead of switching.
            if (navigationControllerToShow == currentNavigationController)
            {
                navigationControllerToShow?.PopToRoot(true);
                return;
            }

            // skipLog is set for stacks that were just given a root.
            if (!skipLog)
            {
                LogNavigationEvent((ISKController) currentNavigationController?.TopController, (ISKController) navigationControllerToShow?.TopController);
            }

            // The old page is paused and its pause transition completed before its view is
            // removed.
            currentNavigationController?.TopController?.Pause();
            currentNavigationController?.TopController?.PauseTransitionComplete();

            ViewHolder?.ViewContainer?.RemoveAllChild();

            // If the new stack's top has no view, the container stays empty and
            // currentNavigationController keeps its old value.
            if (navigationControllerToShow?.TopController?.View == null)
            {
                return;
            }

            ViewHolder?.ViewContainer?.AddChild(navigationControllerToShow.TopController.View);

            // The header takes the new page's components without animation, then the page is
            // resumed. The current stack is recorded last.
            navigationControllerToShow.TransitionHeaderComponents(navigationControllerToShow.TopController.HeaderComponents, false);

            navigationControllerToShow.TopController.Resume();
            navigationControllerToShow.TopController.ResumeTransitionComplete();
            currentNavigationController = navigationControllerToShow;
        }

        private void SetupNavigationController(NavigationController navigationController)
        {
            // Every tab stack draws into the same view container and header, and reports its
            // navigation through OnNavigate for logging.
            navigationController.ViewContainer = ViewHolder.ViewContainer;
            navigationController.OnNavigate += OnNavigate;
            navigationController.Header = NavigationController.Header;
        }
    }
}
