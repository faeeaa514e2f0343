/*
 * Shows the user's My Karaoke sections through the view's collection element, which reads
 * everything from one collection delegate. SetupView gives that delegate the sing actions, the
 * song menu, the section navigation and a subscription check, then hands it to the element. Each
 * time the model's PageCollection changes, Update copies the new collection into the delegate and
 * reloads the element. A section opens as a SimpleSongListController, which gets this tab's
 * TabMenuController.
 */
using Communication.Galaxie;
using Communication.Galaxie.Model;
using SyviRen.Core.Accounts;
using SyviRen.Core.Delegate;
using SyviRen.Core.Model;
using SyviRen.Core.Navigation;
using SyviRen.Core.Player;
using SyviRen.Core.Popup;
using Cyrodor.UI.Core.API.Component.ContextualMenu;
using Cyrodor.UI.Core.API.Service;
using Cyrodor.UI.Core.API.Utils;

namespace SyviRen.Core.Controller
{
    /// <summary>
    /// My Karaoke tab: the user's history, favourite and purchased songs as sections; a
    /// section's title opens its songs as a list.
    /// </summary>
    public class MyKaraokeController : SKController<MyKaraokeModel, IMyKaraokeView>
    {
        private readonly IAccount account;
        /// <summary>
        /// Holds the callbacks and the page data that the collection element reads; SetupView wires
        /// it and Update refreshes it.
        /// </summary>
        private readonly MyKaraokeCollectionDelegate collectionDelegate;
        private readonly IContextualMenuHelper contextualMenuHelper;
        private readonly IFlowNavigationHelper flowNavigationHelper;
        private readonly IPopupMenuBuilder popupMenuBuilder;
        private readonly ISingManager singManager;

        public MyKaraokeController(MyKaraokeModel model, IMyKaraokeView viewHolder, ControllerConstructorParams constructorParams,
            IFlowNavigationHelper flowNavigationHelper, ISingManager singManager, IPopupMenuBuilder popupMenuBuilder,
            IContextualMenuHelper contextualMenuHelper, IAccount account, MyKaraokeCollectionDelegate collectionDelegate)
            : base(model, viewHolder, constructorParams)
        {
            // Also logged as the source page when the song menu starts the subscription flow.
            PageID = "Page_MyKaraokeTab";
            this.flowNavigationHelper = InstanceHolder.Hold(flowNavigationHelper);
            this.singManager = InstanceHolder.Hold(singManager);
            this.popupMenuBuilder = InstanceHolder.Hold(popupMenuBuilder);
            this.contextualMenuHelper = InstanceHolder.Hold(contextualMenuHelper);
            this.account = InstanceHolder.Hold(account);
            this.collectionDelegate = InstanceHolder.Hold(collectionDelegate);
        }

        /// <summary>
        /// Handed on as it is to each song list this page pushes; if it is never set, they get
        /// null.
        /// </summary>
        public TabMenuController TabMenuController { get; set; }

        public override string Title => Resources.Strings.MyKaraokeTitle;

        public override bool OnBackPressed()
        {
            // The tab's root page leaves back to the system.
            return false;
        }

        protected override void DoBinding(Binding bindingView)
        {
            base.DoBinding(bindingView);
            // Every change of PageCollection runs Update, which refreshes the delegate and reloads
            // the list.
            bindingView.Bind<MyKaraokeModel>(m => m.PageCollection, Update);
        }

        protected override void OnCreateHeaderComponents()
        {
            base.OnCreateHeaderComponents();
            HeaderComponents.Title = Title;
        }

        protected override void SetupView()
        {
            base.SetupView();

            // Singing from a section uses the sing manager's own methods, so a song is queued the
            // same way as elsewhere.
            collectionDelegate.SingNow = singManager.SingNow;
            collectionDelegate.SingLast = singManager.SingLast;
            collectionDelegate.ShowSongMenu = ShowSongMenu;
            // A section's paged list and its title both open the same plain song list.
            collectionDelegate.NavigateToPaginatedSongList = NavigateToSongList;
            collectionDelegate.OnSectionNavigate = NavigateToSongList;
            // Only Premium and PremiumTrial count as subscribed. The plan is read at each call, so
            // a plan change takes effect without wiring the delegate again.
            collectionDelegate.IsSubscribed = () => account.SubscriptionPlan == SubscriptionPlan.Premium || account.SubscriptionPlan == SubscriptionPlan.PremiumTrial;

            // The delegate gets all its callbacks before the element gets the delegate.
            ViewHolder.CollectionElement.CollectionDelegate = collectionDelegate;
        }

        /// <summary>
        /// Builds the list page from the section's label and items, passes the tab menu on, and
        /// pushes it.
        /// </summary>
        private void NavigateToSongList(Section section)
        {
            SimpleSongListController controller = ServiceLocator.GetService<SimpleSongListController>();
            controller.TabMenuController = TabMenuController;
            controller.ListTitle = section.Label;
            controller.SectionItems = section.SectionItems;
            NavigationController.Push(controller, true);
        }

        /// <summary>
        /// The last argument starts the subscription flow, logged under this page's PageID, when
        /// the popup asks for it.
        /// </summary>
        private void ShowSongMenu(KaraokeSong karaokeSong, IAnchor anchor)
        {
            contextualMenuHelper.ShowSongPopup(popupMenuBuilder.GetKaraokeSongMenuItems(karaokeSong), anchor, karaokeSong,
                () => flowNavigationHelper.StartSubscriptionFlowWithLog(PageID));
        }

        /// <summary>
        /// The delegate gets the new collection before the reload, so the reload draws the new
        /// sections rather than the old ones.
        /// </summary>
        private void Update()
        {
            collectionDelegate.PageCollection = Model.PageCollection;
            ViewHolder.CollectionElement.Reload();
        }
    }
}
