/*
 * Hosts four tabs (home, player, search, my karaoke), each with its own NavigationController
 * stack. All four stacks share this controller's view container and header. A tab switch pauses
 * the top controller of the current stack, clears the container, attaches the new stack's top view
 * and resumes it. Page changes are logged with the display time spent on the page being left. The
 * home root is set in SetupView, while the other roots are resolved only on the first press of
 * their tab. The banner ad follows the BannerAd feature flag and is always hidden on the player
 * tab. The overlay menu handles account, help and login/logout actions, and logout replaces the
 * player stack.
 */
using System;
using Communication.Galaxie;
using SyviRen.Core.API;
using SyviRen.UI.Core.API.Component;
using SyviRen.UI.Core.API.Controller.Login;
using SyviRen.UI.Core.API.Model;
using SyviRen.UI.Core.API.Navigation;
using SyviRen.UI.Core.API.Values;
using SyviRen.UI.Core.Implementation;
using SyviRen.UI.Core.Implementation.Ads;
using Cyrodor.UI.Core.API.Animation;
using Cyrodor.UI.Core.API.Animation.Implementation;
using Cyrodor.UI.Core.API.Controller;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.Service;
using Cyrodor.UI.Core.API.Utils;

namespace SyviRen.UI.Core.API.Controller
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
        /// The stack whose top view is currently in the view container. It stays null until the
        /// first OnTabPressed that has a top controller to show.
        /// </summary>
        private NavigationController currentNavigationController;
        private ITabMenuItem currentSelectedTab;
        private ITranslateAnimation expandTabMenuAnimation;
        private FloatPropertyAnimation expandTabTitleAnimation;
        /// <summary>
        /// Cached value of the BannerAd feature, read in the constructor and refreshed by
        /// OnFeaturesChanged.
        /// </summary>
        private bool hasBannerAds;
        private NavigationController homeNavigationController;
        /// <summary>
        /// Set in Dispose; from then on OnTabPressed returns at once.
        /// </summary>
        private bool isDisposed;
        private NavigationController myKaraokeNavigationController;
        /// <summary>
        /// Kept so that logoff can pause and dispose the player. It is null until the player tab is
        /// first opened and again after a logoff.
        /// </summary>
        private PlayerController playerController;
        private NavigationController playerNavigationController;
        private NavigationController searchNavigationController;
        /// <summary>
        /// Tablet tab-title state, flipped on every ExpandTabMenu call and read by
        /// CreateExpandTabTitleAnimation.
        /// </summary>
        private bool tabExpanded;

        /// <summary>
        /// Registers itself with CommandManager, holds its dependencies through InstanceHolder and
        /// subscribes to FeaturesChanged. Dispose removes that subscription.
        /// </summary>
        public TabMenuController(TabMenuModel model, ITabMenuView viewHolder, ControllerConstructorParams constructorParams,
            IFlowNavigationHelper flowNavigationHelper, IDisplayTimeKeeper displayTimeKeeper, ILogEvents logEvents,
            ISongQueue songQueue, IBannerAdsManager bannerAdsManager, IFeatureService featureService)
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

            hasBannerAds = featureService.HasFeature(Feature.BannerAd);
            this.featureService.FeaturesChanged += OnFeaturesChanged;
        }

        /// <summary>
        /// Toggles the tablet tab-title panel between its two positions. It requires
        /// expandTabMenuAnimation, which is created in SetupView.
        /// </summary>
        public void ExpandTabMenu()
        {
            // Stops a title fade that is still running before a new one replaces it.
            expandTabTitleAnimation?.Cancel();

            // Width of the widest of the four tab titles, so the panel slides far enough to show
            // every title.
            var maxTabWidth = Math.Max(ViewHolder.HomeTab.Title.TextWidth, Math.Max(Math.Max(ViewHolder.PlayerTab.Title.TextWidth,
                ViewHolder.SearchTab.Title.TextWidth), ViewHolder.MyKaraokeTab.Title.TextWidth));

            ViewHolder.TabTitleContainer.Visibility = Visibility.Visible;

            // For example, if TAB_HEIGHT were 60, the widest title 100 and SIDE_PADDING 16,
            // translateX would be 60 - 116 = -56.
            var translateX =
                    Dimensions.TAB_HEIGHT
                    -
                    (
                        maxTabWidth + API.Values.PaddingDimensions.SIDE_PADDING
                    );
            var fromTranslation = Dimensions.TAB_HEIGHT;

            // When not expanded, the panel moves from translateX to TAB_HEIGHT; when expanded, it
            // moves the opposite way.
            expandTabMenuAnimation.TranslateFromTo(tabExpanded ? fromTranslation : translateX, tabExpanded ? translateX : fromTranslation);

            // The flag is flipped before the title animation is built, so that animation reads the
            // new state. Expanding fades the titles in to 1 after 100 ms; collapsing fades them
            // out to 0 at once.
            tabExpanded = !tabExpanded;
            expandTabTitleAnimation = CreateExpandTabTitleAnimation();

            expandTabMenuAnimation.Start();
            expandTabTitleAnimation.Start();
        }

        /// <summary>
        /// Navigates to root controller of the tab
        /// </summary>
        public void NavigateToHomeTab()
        {
            bool skipLog = false;

            // An empty stack gets its root here, and the switch is then not logged by
            // OnTabPressed.
            if (homeNavigationController.Controllers.Count == 0)
            {
                homeNavigationController.SetRoot<HomeController>();

                skipLog = true;
            }

            OnTabPressed(homeNavigationController, skipLog);

            CurrentSelectedTab = ViewHolder.HomeTab;

            // Unlike the player tab, the home tab shows the banner whenever the feature is on.
            ChangeBannerAdVisibility(hasBannerAds);
        }

        public void NavigateToPlayerTab()
        {
            var skipLog = false;

            if (playerNavigationController.Controllers.Count == 0)
            {
                // The player is resolved only on the first press of the player tab, or after a
                // logoff has replaced the stack. It is kept in playerController for later pausing
                // and disposal.
                playerController = ServiceLocator.GetService<PlayerController>();
                playerController.TabMenuController = this;

                playerNavigationController.SetRoot(playerController);

                skipLog = true;
            }

            OnTabPressed(playerNavigationController, skipLog);

            CurrentSelectedTab = ViewHolder.PlayerTab;

            // The banner ad is always hidden while the player tab is shown.
            ChangeBannerAdVisibility(false);
        }

        public override bool OnBackPressed()
        {
            // An open overlay menu takes the back press: it is closed and the press counts as
            // handled.
            if (ViewHolder.OverlayMenu != null && ViewHolder.OverlayMenu.IsShowing())
            {
                ViewHolder.OverlayMenu.ChangeState();
                return true;
            }
            // Otherwise the current tab's stack handles the back press; with no current stack, the
            // result is false.
            return currentNavigationController?.NavigateBack() ?? false;
        }

        public void PushControllerToHome(IController controller, bool animated)
        {
            // Switches to the home tab first, so the pushed controller appears on the stack that
            // is on screen.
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
                // Every controller on all four stacks is paused and disposed through
                // DestroyNavigationController. The feature subscription is removed and isDisposed
                // is set last.
                expandTabMenuAnimation?.Dispose();
                expandTabMenuAnimation = null;

                expandTabTitleAnimation?.Dispose();
                expandTabTitleAnimation = null;

                DestroyNavigationController(homeNavigationController);
                DestroyNavigationController(playerNavigationController);
                DestroyNavigationController(searchNavigationController);
                DestroyNavigationController(myKaraokeNavigationController);

                bannerAdsManager.Reset();
                featureService.FeaturesChanged -= OnFeaturesChanged;

                isDisposed = true;
            }
            base.Dispose(disposing);
        }

        protected override void DoBinding(Binding bindingView)
        {
            base.DoBinding(bindingView);

            // A change to either property recomputes which overlay-menu buttons are shown.
            bindingView.Bind("IsSubscribed", OnGuestOrSubscribedChanged);
            bindingView.Bind("IsGuest", OnGuestOrSubscribedChanged);
        }

        protected override void OnCreateHeaderComponents()
        {
            base.OnCreateHeaderComponents();

            var header = NavigationController.Header as SKHeader;

            // The overlay button toggles the menu open or closed.
            header.OverlayMenuButtonAction = () => { ViewHolder.OverlayMenu.ChangeState(); };

            HeaderComponents.LeftNavigationItem = null;

            if (DeviceUtils.IsTablet)
            {
                header.BurgerButtonAction =
                    ExpandTabMenu;
            }

            // Each tab stack is a fresh NavigationController from the service locator, wired to
            // the shared container, the shared header and the logging handler.
            homeNavigationController = ServiceLocator.GetService<NavigationController>();
            SetupNavigationController(homeNavigationController);

            myKaraokeNavigationController = ServiceLocator.GetService<NavigationController>();
            SetupNavigationController(myKaraokeNavigationController);

            playerNavigationController = ServiceLocator.GetService<NavigationController>();
            SetupNavigationController(playerNavigationController);

            searchNavigationController = ServiceLocator.GetService<NavigationController>();
            SetupNavigationController(searchNavigationController);

            // Back from the header navigates the outer NavigationController that holds this tab
            // menu, not the current tab's stack.
            header.BackAction = () => NavigationController.NavigateBack();
        }

        protected override void OnCreateView()
        {
            base.OnCreateView();

            // The banner is registered with the ad manager only when the view provides a banner
            // element.
            if (ViewHolder.BannerAdElement != null)
            {
                bannerAdsManager.SetBannerAd(ViewHolder.BannerAdElement, ViewHolder.BannerAdSize);
            }
        }

        protected override void OnPause()
        {
            base.OnPause();

            // Assumes OnResume has already chosen a current stack. The inner page's header
            // settings are copied onto this controller's HeaderComponents while it is paused.
            currentNavigationController.TopController.Pause();

            HeaderComponents.LeftNavigationItem = currentNavigationController.TopController.HeaderComponents.LeftNavigationItem;
            HeaderComponents.Title = currentNavigationController.TopController.HeaderComponents.Title;
            HeaderComponents.Visibility = currentNavigationController.TopController.HeaderComponents.Visibility;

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

            // On the first resume no stack is current yet, so the home stack is shown without
            // logging; on later resumes the inner top controller is resumed.
            if (currentNavigationController == null)
            {
                OnTabPressed(homeNavigationController, true);
            }
            else
            {
                currentNavigationController.TopController.Resume();
            }

            // Header buttons are restored here when the header is visible, and otherwise in
            // OnResumeTransitionCompleted. This undoes the hiding done by the Account and About
            // menu actions.
            if (HeaderComponents.Visibility == Visibility.Visible)
            {
                var skHeader = NavigationController.Header as SKHeader;

                skHeader.OverlayMenuButtonVisible = true;
                skHeader.BurgerButtonVisible = DeviceUtils.IsTablet;
            }

            // The banner shows only if the feature is on and the player tab is not selected.
            ChangeBannerAdVisibility(hasBannerAds && CurrentSelectedTab != ViewHolder.PlayerTab);
        }

        protected override void OnResumeTransitionCompleted()
        {
            base.OnResumeTransitionCompleted();

            if (HeaderComponents.Visibility != Visibility.Visible)
            {
                var skHeader = NavigationController.Header as SKHeader;

                skHeader.OverlayMenuButtonVisible = true;
                skHeader.BurgerButtonVisible = DeviceUtils.IsTablet;
            }

            currentNavigationController?.TopController?.ResumeTransitionComplete();
        }

        protected override void SetupView()
        {
            base.SetupView();

            if (DeviceUtils.IsTablet)
            {
                ViewHolder.TabContainer.SetClickAction(ExpandTabMenu);
                ViewHolder.ShrinkTabContainerView.SetClickAction(ExpandTabMenu);
            }

            var overlay = ViewHolder.OverlayMenu;
            // Account & Settings and About hide the header buttons and push onto the outer stack;
            // OnResume shows the buttons again when this controller returns.
            var header = NavigationController.Header as SKHeader;
            overlay.AddItemAction(OverlayMenuItem.AccountAndSettings, () =>
            {
                header.OverlayMenuButtonVisible = false;
                header.BurgerButtonVisible = false;
                NavigationController.Push<AccountAndSettingsController>(true);
                overlay.FadeMenuOut();
            });

            overlay.AddItemAction(OverlayMenuItem.FAQ, () =>
            {
                flowNavigationHelper.CommandManager.NavigateToFAQ();
                overlay.FadeMenuOut();
            });
            overlay.AddItemAction(OverlayMenuItem.ContactUs, () =>
            {
                flowNavigationHelper.CommandManager.NavigateToContactUsInfo(ContactUsGoBackPage.Previous);
                overlay.FadeMenuOut();
            });

            overlay.AddItemAction(OverlayMenuItem.About, () =>
            {
                header.OverlayMenuButtonVisible = false;
                header.BurgerButtonVisible = false;
                NavigationController.Push<AboutController>(true);
                overlay.FadeMenuOut();
            });

            /* Strings.LogOut to Model.LogOff() */
            overlay.AddItemAction(OverlayMenuItem.LogOut, () =>
            {
                overlay.FadeMenuOut();
                Model?.LogOff();
                // Switching away from the player first means the stack being replaced is no longer
                // the one on screen.
                if (currentNavigationController == playerNavigationController)
                {
                    NavigateToHomeTab();
                }

                // Pausing before disposing stops playback. The player stack is replaced by an
                // empty one, so the next press on the player tab builds a new player. The queue is
                // cleared so no song from the previous account survives the logoff.
                playerController?.Pause();
                playerController?.Dispose();
                playerController = null;
                // The old stack is detached from logging before disposal. The new stack gets the
                // same wiring as the others through SetupNavigationController.
                playerNavigationController.OnNavigate -= OnNavigate;
                playerNavigationController.Dispose();
                playerNavigationController = ServiceLocator.GetService<NavigationController>();
                SetupNavigationController(playerNavigationController);
                songQueue.Clear();
            });

            /* Strings.LogIn to StartLoginFlowWithLog(loginview.login) */
            overlay.AddItemAction(OverlayMenuItem.LogIn, () =>
            {
                flowNavigationHelper.StartLoginFlowWithLog(PageID, LoginViewMode.Login);
                overlay.FadeMenuOut();
            });

            /* Strings.CreateAccount to StartLoginFlowWithLog(loginview.createAccount) */
            overlay.AddItemAction(OverlayMenuItem.CreateAccount, () =>
            {
                flowNavigationHelper.StartLoginFlowWithLog(PageID, LoginViewMode.CreateAccount);
                overlay.FadeMenuOut();
            });

            /* Strings.Subscribe to StartSubscriptionFlowWithLog() */
            overlay.AddItemAction(OverlayMenuItem.Subscribe, () =>
            {
                flowNavigationHelper.StartSubscriptionFlowWithLog(PageID);
                overlay.FadeMenuOut();
            });

            // The home root is set up front, unlike the other tabs, whose roots are created on the
            // first press.
            var home = ServiceLocator.GetService<HomeController>();
            home.TabMenuController = this;

            homeNavigationController.SetRoot(home);
            // The setter also updates the Selected flag of all four tabs.
            CurrentSelectedTab = ViewHolder.HomeTab;

            // Set on click action on tabs
            ViewHolder.HomeTab.SetClickAction(NavigateToHomeTab);

            ViewHolder.PlayerTab.SetClickAction(NavigateToPlayerTab);

            ViewHolder.SearchTab.SetClickAction(NavigateToSearchTab);

            ViewHolder.MyKaraokeTab.SetClickAction(NavigateToMyKaraokeTab);

            // On tablets the titles are separate click targets, so they get the same actions as
            // their tabs.
            if (DeviceUtils.IsTablet)
            {
                ViewHolder.HomeTab.Title.SetClickAction(NavigateToHomeTab);
                ViewHolder.PlayerTab.Title.SetClickAction(NavigateToPlayerTab);
                ViewHolder.SearchTab.Title.SetClickAction(NavigateToSearchTab);
                ViewHolder.MyKaraokeTab.Title.SetClickAction(NavigateToMyKaraokeTab);
            }

            // Created once and reused; ExpandTabMenu sets its direction before each start.
            expandTabMenuAnimation = CreateExpandTabMenuAnimation();

            // Sets the first overlay button state; later changes come through the bindings in
            // DoBinding.
            OnGuestOrSubscribedChanged();

            // Only the view flag is set here; bannerAdsManager.IsAdVisibleInApp is left unchanged
            // until ChangeBannerAdVisibility runs.
            ViewHolder.BannerAdVisibility = hasBannerAds;
        }

        /// <summary>
        /// Every assignment refreshes the Selected flags. A value that is one of the four tabs
        /// leaves exactly that tab selected.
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
            // Keeps the ad manager's visibility and the view's banner visibility the same.
            bannerAdsManager.IsAdVisibleInApp = visible;
            ViewHolder.BannerAdVisibility = visible;
        }

        private void ChangeSelectedTab()
        {
            ViewHolder.HomeTab.Selected =
                currentSelectedTab == ViewHolder.HomeTab;
            ViewHolder.PlayerTab.Selected =
                currentSelectedTab == ViewHolder.PlayerTab;
            ViewHolder.SearchTab.Selected =
                currentSelectedTab == ViewHolder.SearchTab;
            ViewHolder.MyKaraokeTab.Selected =
                currentSelectedTab == ViewHolder.MyKaraokeTab;
        }

        private ITranslateAnimation CreateExpandTabMenuAnimation()
        {
            return new TranslateAnimation(ViewHolder.TabTitleContainer) { Duration = 250, Interpolator = AnimationEasing.EaseOut};
        }

        /// <summary>
        /// Fades all four tab titles together, using the first title's opacity as the current
        /// value. Direction, easing and delay are fixed from tabExpanded when the animation is
        /// created, so a new one is built on each toggle.
        /// </summary>
        private FloatPropertyAnimation CreateExpandTabTitleAnimation()
        {
            var view = ViewHolder.TabTitleContainer;
            var tabs = new[]
            {
                ViewHolder.HomeTab.Title,
                ViewHolder.PlayerTab.Title,
                ViewHolder.SearchTab.Title,
                ViewHolder.MyKaraokeTab.Title
            };
            return new FloatPropertyAnimation(view)
            {
                PropertyGetter = () => tabs[0].Opacity,
                PropertySetter = (v) => { foreach (var t in tabs) t.Opacity = v; },
                Duration = 150,
                Interpolator = tabExpanded ? AnimationEasing.EaseIn : AnimationEasing.EaseOut,
                ToValue = tabExpanded ? 1f : 0f,
                StartDelay = tabExpanded ? 100 : 0,
            };
        }

        private void DestroyNavigationController(NavigationController navController)
        {
            // Each controller is paused, then has its pause transition completed, then is
            // disposed; after that the stack itself is disposed.
            foreach (var controller in navController.Controllers)
            {
                controller.Pause();
                controller.PauseTransitionComplete();
                controller.Dispose();
            }

            navController.Dispose();
        }

        private void LogNavigationEvent(ISKController fromController, ISKController toController)
        {
            // The time elapsed since the last reset is sent as the leaving page's TotalUptime, and
            // then the timer restarts. Each event therefore carries the time since the previous
            // logged navigation. fromController may be null.
            displayTimeKeeper.Update();

            logEvents.MakePageNavigationLogEvent(new NavigationEvent()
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
            var skipLog = false;

            // Same lazy pattern as the player tab, but here the banner follows the feature flag.
            if (myKaraokeNavigationController.Controllers.Count == 0)
            {
                var myKaraokeController = ServiceLocator.GetService<MyKaraokeController>();
                myKaraokeController.TabMenuController = this;

                myKaraokeNavigationController.SetRoot(myKaraokeController);

                skipLog = true;
            }

            OnTabPressed(myKaraokeNavigationController, skipLog);

            CurrentSelectedTab = ViewHolder.MyKaraokeTab;

            ChangeBannerAdVisibility(hasBannerAds);
        }

        private void NavigateToSearchTab()
        {
            var skipLog = false;

            if (searchNavigationController.Controllers.Count == 0)
            {
                var searchController = ServiceLocator.GetService<SearchController>();
                searchController.TabMenuController = this;

                searchNavigationController.SetRoot(searchController);

                skipLog = true;
            }

            OnTabPressed(searchNavigationController, skipLog);

            CurrentSelectedTab = ViewHolder.SearchTab;

            ChangeBannerAdVisibility(hasBannerAds);
        }

        private void OnFeaturesChanged()
        {
            var noHasBannerAds = featureService.HasFeature(Feature.BannerAd);

            // Acts only when the flag really changes, and then applies the new value at once.
            if (hasBannerAds != noHasBannerAds)
            {
                hasBannerAds = noHasBannerAds;
                ChangeBannerAdVisibility(hasBannerAds);
            }
        }

        private void OnGuestOrSubscribedChanged()
        {
            ViewHolder.OverlayMenu.ChangeButtonsVisibility(Model.IsGuest, Model.IsSubscribed);
        }

        private void OnNavigate(object sender, OnNavigationEventArgs onNavigationEventArgs)
        {
            // Both controllers are cast to ISKController, so any controller on these stacks must
            // implement it.
            LogNavigationEvent((ISKController) onNavigationEventArgs.FromController,
                (ISKController) onNavigationEventArgs.ToController);
        }

        private void OnTabPressed(NavigationController navigationControllerToShow, bool skipLog)
        {
            // Returns at once after Dispose.
            if(isDisposed){return;}

            // Pressing the current tab again pops its stack back to the root. When both stacks are
            // null, nothing happens.
            if (navigationControllerToShow == currentNavigationController)
            {
                if (navigationControllerToShow == null)
                {
                    return;
                }

                navigationControllerToShow.PopToRoot();
                return;
            }

            // For example, a first press on Search sets the root and passes skipLog true, so that
            // switch is not logged here.
            if (!skipLog)
            {
                LogNavigationEvent((ISKController) currentNavigationController?.TopController,
                    (ISKController) navigationControllerToShow?.TopController);
            }

            // The old page is fully paused before its view leaves the shared container.
            currentNavigationController?.TopController?.Pause();
            currentNavigationController?.TopController?.PauseTransitionComplete();
            ViewHolder?.ViewContainer?.RemoveAllChild();

            // If the target stack has no top controller, the container stays empty and the current
            // stack is not changed.
            if (navigationControllerToShow?.TopController != null)
            {
                ViewHolder?.ViewContainer?.AddChild(navigationControllerToShow.TopController.View);
                // Shows the new page's header without animation, then resumes the page and records
                // its stack as current.
                navigationControllerToShow.TransitionHeaderComponents(
                    navigationControllerToShow.TopController.HeaderComponents, false);
                navigationControllerToShow.TopController.Resume();
                navigationControllerToShow.TopController.ResumeTransitionComplete();
                currentNavigationController = navigationControllerToShow;
            }
        }

        private void SetupNavigationController(NavigationController navigationController)
        {
            // Every tab stack renders into the same container and header, so only one stack's top
            // view is attached at a time.
            navigationController.ViewContainer = ViewHolder.ViewContainer;
            navigationController.OnNavigate += OnNavigate;
            navigationController.Header = NavigationController.Header;
        }
    }
}
