/*
 * Drives the home tab. It feeds the model's page collection into a collection view through
 * HomeCollectionDelegate, and it manages the header's create-account, subscribe and logo items.
 * SetupView wires the delegate's callbacks to singing, song menus, section and link navigation. A
 * binding on PageCollection reloads the view whenever the model replaces the collection. Account
 * and feature listeners are registered on resume and removed on pause or dispose, so the header
 * reacts to plan, log-on or feature changes only while the page is active, and each change is
 * posted to the UI thread queue before the header is recomputed.
 */
using Communication.ErrorLogger;
using Communication.ErrorLogger.ErrorLogs;
using Communication.Galaxie;
using Communication.Galaxie.Model;
using SyviRen.Core.Accounts;
using SyviRen.Core.Component;
using SyviRen.Core.Delegate;
using SyviRen.Core.Features;
using SyviRen.Core.Navigation;
using SyviRen.Core.Popup;
using SyviRen.Core.Settings;
using SyviRen.Core.Model;
using SyviRen.Core.Player;
using Cyrodor.UI.Core.API.Service;
using Cyrodor.UI.Core.API.Component.ContextualMenu;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.Threading;
using Cyrodor.UI.Core.API.Utils;

namespace SyviRen.Core.Controller
{
    public class HomeController : SKController<HomeModel, IHomeView>
    {
        private readonly IAccount account;
        private readonly IContextualMenuHelper contextualMenuHelper;
        private readonly IFeatureService featureService;
        private readonly IFlowNavigationHelper flowNavigationHelper;
        private readonly HomeCollectionDelegate homeCollectionDelegate;
        private readonly IPhoenixLogger phoenixLogger;
        private readonly IPopupMenuBuilder popupMenuBuilder;
        private readonly ISingManager singManager;
        private readonly IUIThreadQueue uiThread;

        /// <summary>
        /// Non-null only between RegisterCreateUpdateButtonsListeners and the next unregister call.
        /// </summary>
        private Binding accountBinding;

        public HomeController(HomeModel model,
            IHomeView viewHolder,
            ControllerConstructorParams constructorParams,
            IFlowNavigationHelper flowNavigationHelper,
            ISingManager singManager,
            IPopupMenuBuilder popupMenuBuilder,
            IContextualMenuHelper contextualMenuHelper,
            IAccount account,
            HomeCollectionDelegate homeCollectionDelegate,
            IFeatureService featureService,
            IUIThreadQueue uiThread,
            IPhoenixLogger phoenixLogger)
            : base(model, viewHolder, constructorParams)
        {
            // PageID identifies this page to the login and subscription flows started from its
            // header and song menu.
            PageID = "Page_HomeTab";

            this.flowNavigationHelper = InstanceHolder.Hold(flowNavigationHelper);
            this.singManager = InstanceHolder.Hold(singManager);
            this.popupMenuBuilder = InstanceHolder.Hold(popupMenuBuilder);
            this.contextualMenuHelper = InstanceHolder.Hold(contextualMenuHelper);
            this.account = InstanceHolder.Hold(account);
            this.homeCollectionDelegate = InstanceHolder.Hold(homeCollectionDelegate);
            this.featureService = InstanceHolder.Hold(featureService);
            this.uiThread = InstanceHolder.Hold(uiThread);
            this.phoenixLogger = InstanceHolder.Hold(phoenixLogger);
        }

        /// <summary>
        /// Set from outside and only forwarded to the SimpleSongListController instances pushed
        /// from this page; it stays null if never assigned.
        /// </summary>
        public TabMenuController TabMenuController { get; set; }

        public override bool OnBackPressed()
        {
            return false;
        }

        public void ShowSongMenu(KaraokeSong karaokeSong, IAnchor anchor)
        {
            // The menu items come from popupMenuBuilder for this song, and NavigateToSubscription
            // is handed over so the popup can start the subscription flow.
            contextualMenuHelper
                .ShowSongPopup(popupMenuBuilder.GetKaraokeSongMenuItems(karaokeSong), anchor, karaokeSong, NavigateToSubscription);
        }

        protected override void Dispose(bool disposing)
        {
            // An earlier OnPause may already have unregistered the listeners; that is tolerated
            // because accountBinding is null-checked and removing an absent handler from
            // FeaturesChanged does nothing.
            if (disposing)
                UnregisterCreateUpdateButtonsListener();

            base.Dispose(disposing);
        }

        protected override void DoBinding(Binding bindingView)
        {
            base.DoBinding(bindingView);

            // Each change to PageCollection calls Update, which hands the new collection to the
            // delegate and reloads the view.
            bindingView.Bind<HomeModel>(d => d.PageCollection, Update);
        }

        protected override void OnCreateHeaderComponents()
        {
            base.OnCreateHeaderComponents();

            // The home tab shows no title text and no left navigation item; the logo and the
            // buttons are set by UpdateHeaderComponentsVisibility instead.
            HeaderComponents.Title = "";
            HeaderComponents.LeftNavigationItem = null;
        }

        protected override void OnPause()
        {
            base.OnPause();

            // Scrolling stays off from pause until OnResumeTransitionCompleted turns it back on.
            ViewHolder.CollectionElement.ScrollEnabled = false;

            // Listeners are removed while paused so account or feature changes don't touch the
            // header. The header belongs to NavigationController, so its three home-specific items
            // are then hidden before another page uses it.
            UnregisterCreateUpdateButtonsListener();

            ((SKHeader)NavigationController.Header).KaraokeLogoVisible = false;
            ((SKHeader)NavigationController.Header).CreateAccountButtonVisible = false;
            ((SKHeader)NavigationController.Header).SubscribeButtonVisible = false;
        }

        protected override void OnResume()
        {
            base.OnResume();

            // Listeners only fire on later changes, so the header is also computed once right away
            // for the current account state.
            RegisterCreateUpdateButtonsListeners();

            UpdateHeaderComponentsVisibility();
        }

        protected override void OnResumeTransitionCompleted()
        {
            base.OnResumeTransitionCompleted();

            ViewHolder.CollectionElement.ScrollEnabled = true;
        }

        protected override void SetupView()
        {
            base.SetupView();

            // Any exception during wiring is logged, not rethrown, together with the delegate, the
            // view's collection delegate and the header at that moment. Steps after the failing
            // one, such as the header actions, stay unset.
            try
            {
                homeCollectionDelegate.SingNow = singManager.SingNow;
                homeCollectionDelegate.SingLast = singManager.SingLast;
                homeCollectionDelegate.ShowSongMenu = ShowSongMenu;
                homeCollectionDelegate.OnHeroBannerNavigate = Model.OnHeroBannerNavigation;
                homeCollectionDelegate.OnLinkClicked = Model.OnLinkNavigation;
                homeCollectionDelegate.OnSectionNavigate = OnSectionNavigate;
                homeCollectionDelegate.NavigateToSimpleSongList = NavigateToSimpleSongList;
                // Read on each call, not captured once, so a plan change shows without rebinding.
                // A null account counts as not subscribed here.
                homeCollectionDelegate.IsSubscribed = () => account?.SubscriptionPlan == SubscriptionPlan.Premium || account?.SubscriptionPlan == SubscriptionPlan.PremiumTrial;

                ViewHolder.CollectionElement.CollectionDelegate = homeCollectionDelegate;

                SKHeader header = (SKHeader)NavigationController.Header;

                // Create Account starts the login flow in account-creation mode; Subscribe uses
                // the same subscription navigation as the song menu.
                header.CreateAccountButtonAction = delegate { flowNavigationHelper.StartLoginFlowWithLog(PageID, Login.LoginViewMode.CreateAccount); };
                header.SubscribeButtonAction = NavigateToSubscription;
            }
            catch (System.Exception Ex)
            {
                phoenixLogger.Log(new LogHomeError
                {
                    Error = $"Message: {Ex.Message} \n" +
                            $"homeCollectionDelegate={homeCollectionDelegate}\n" +
                            $"ViewHolder?.CollectionElement?.CollectionDelegate={ViewHolder?.CollectionElement?.CollectionDelegate}\n" +
                            $"NavigationController?.Header={NavigationController?.Header}\n"
                });
            }
        }

        private void NavigateToSimpleSongList(Section section)
        {
            // A controller is requested from ServiceLocator on each call. It receives this page's
            // TabMenuController, the section's label as its list title and the section's items.
            SimpleSongListController controller = ServiceLocator.GetService<SimpleSongListController>();
            controller.TabMenuController = TabMenuController;
            controller.ListTitle = section.Label;
            controller.SectionItems = section.SectionItems;

            NavigationController.Push(controller, true);
        }

        private void NavigateToSubscription()
        {
            flowNavigationHelper.StartSubscriptionFlowWithLog(PageID);
        }

        private void OnSectionNavigate(Section section)
        {
            Model.OnSectionNavigation(section);
        }

        private void OnUpdateHeaderComponentsVisibility()
        {
            // Account bindings and FeaturesChanged call this. Posting to uiThread runs the header
            // update on that queue rather than on whichever thread raised the change.
            uiThread.Post(UpdateHeaderComponentsVisibility);
        }

        private void RegisterCreateUpdateButtonsListeners()
        {
            // A new Binding is created on each resume and disposed on pause. It watches
            // SubscriptionPlan and LogOnType, the two account values the header choice depends on.
            accountBinding = new Binding { BindingSource = account };
            accountBinding.Bind(nameof(IAccount.SubscriptionPlan), OnUpdateHeaderComponentsVisibility);
            accountBinding.Bind(nameof(IAccount.LogOnType), OnUpdateHeaderComponentsVisibility);

            featureService.FeaturesChanged += OnUpdateHeaderComponentsVisibility;
        }

        private void UnregisterCreateUpdateButtonsListener()
        {
            if (accountBinding != null)
            {
                accountBinding.Dispose();
                accountBinding = null;
            }

            featureService.FeaturesChanged -= OnUpdateHeaderComponentsVisibility;
        }

        private void Update()
        {
            // The delegate's collection is replaced before Reload so the view reads the new pages.
            homeCollectionDelegate.PageCollection = Model.PageCollection;
            ViewHolder.CollectionElement.Reload();
        }

        private void UpdateHeaderComponentsVisibility()
        {
            // If NavigationController is null, nothing changes. Otherwise exactly one of the three
            // header items ends up visible.
            var header = (SKHeader)NavigationController?.Header;

            if (header != null)
            {
                // Show Create Account Button
                if ((account.SubscriptionPlan == SubscriptionPlan.Premium || account.SubscriptionPlan == SubscriptionPlan.PremiumTrial) && account.LogOnType == LogOnType.GuestMode)
                {
                    // Example: a PremiumTrial account in GuestMode lands here and sees Create
                    // Account, while the same plan after a non-guest log-on falls through to the
                    // logo branch.
                    header.CreateAccountButtonVisible = true;
                    header.SubscribeButtonVisible = false;
                    header.KaraokeLogoVisible = false;
                }

                // Show Subscribe Button
                else if (account?.SubscriptionPlan != SubscriptionPlan.Premium && account?.SubscriptionPlan != SubscriptionPlan.PremiumTrial)
                {
                    // Any plan other than Premium or PremiumTrial shows Subscribe, whatever the
                    // log-on type.
                    header.CreateAccountButtonVisible = false;
                    header.SubscribeButtonVisible = true;
                    header.KaraokeLogoVisible = false;
                }
                // Show Karaoke Logo
                else
                {
                    // Reached only by Premium or PremiumTrial accounts that are not in GuestMode.
                    header.CreateAccountButtonVisible = false;
                    header.SubscribeButtonVisible = false;
                    header.KaraokeLogoVisible = true;
                }
            }
        }
    }
}
