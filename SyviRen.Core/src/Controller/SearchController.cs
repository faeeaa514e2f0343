/*
 * Runs the search tab. Each text change sets the model's SearchText, and the model's SearchState
 * decides which of the background, the result list and the empty texts show. The result list
 * builds rows by item type: a header row hands view all to the model, an artist row opens that
 * artist's songs, and a song row queues the song last. In SetupView the model gets the two
 * view-all navigations, and these push paged pages seeded with the results already loaded.
 */
using Communication.Galaxie.Model;
using SyviRen.Core.Controller.CellController;
using SyviRen.Core.Model;
using SyviRen.Core.Navigation;
using SyviRen.Core.Player;
using SyviRen.Core.Popup;
using SyviRen.Core.Values;
using Cyrodor.UI.Core.API.Behavior;
using Cyrodor.UI.Core.API.Component.ContextualMenu;
using Cyrodor.UI.Core.API.List;
using Cyrodor.UI.Core.API.List.Controller;
using Cyrodor.UI.Core.API.List.Model;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.Service;
using Cyrodor.UI.Core.API.Utils;

namespace SyviRen.Core.Controller
{
    /// <summary>
    /// Search tab: the typed text is searched among song titles, artists and lyrics and among
    /// artists; each kind of result has a header that opens all of its results.
    /// </summary>
    public class SearchController : SKController<SearchModel, ISearchView>
    {
        private readonly IContextualMenuHelper contextualMenuHelper;
        private readonly IFlowNavigationHelper flowNavigationHelper;
        private readonly IPopupMenuBuilder popupMenuBuilder;
        private readonly ISingManager singManager;

        public SearchController(SearchModel model, ISearchView viewHolder, ControllerConstructorParams constructorParams,
            IFlowNavigationHelper flowNavigationHelper, ISingManager singManager, IPopupMenuBuilder popupMenuBuilder,
            IContextualMenuHelper contextualMenuHelper)
            : base(model, viewHolder, constructorParams)
        {
            // Also logged as the source page when the song menu starts the subscription flow.
            PageID = "Page_SearchTab";
            this.flowNavigationHelper = InstanceHolder.Hold(flowNavigationHelper);
            this.singManager = InstanceHolder.Hold(singManager);
            this.popupMenuBuilder = InstanceHolder.Hold(popupMenuBuilder);
            this.contextualMenuHelper = InstanceHolder.Hold(contextualMenuHelper);
        }

        /// <summary>
        /// Handed on to every page this tab pushes; it is passed as null if it is never set.
        /// </summary>
        public TabMenuController TabMenuController { get; set; }

        public override string Title => Resources.Strings.SearchTitle;

        /// <summary>
        /// Back is not handled here, so it goes on to the system.
        /// </summary>
        public override bool OnBackPressed()
        {
            return false;
        }

        protected override void DoBinding(Binding bindingView)
        {
            base.DoBinding(bindingView);
            // Each change of SearchState updates which parts of the page show.
            bindingView.Bind(nameof(SearchModel.SearchState), OnSearchStateChanged);
        }

        protected override void OnCreateBehaviour()
        {
            base.OnCreateBehaviour();
            AddBehaviour(new ListBehavior(ViewHolder.ListContainer.ResultList, new ListAdapter(CreateCell, GetCellHeight)));
        }

        protected override void OnCreateHeaderComponents()
        {
            base.OnCreateHeaderComponents();
            HeaderComponents.Title = Title;
        }

        protected override void SetupView()
        {
            base.SetupView();

            // The model calls these when a header's view all is chosen, passing the kind of
            // result, the text and the list it already loaded.
            Model.NavigateToSearchViewAllSongs = NavigateToAllSongs;
            Model.NavigateToSearchViewAllArtists = NavigateToAllArtists;

            // Each edit updates the model's text. The clear button hides when the text is empty
            // and shows otherwise.
            ViewHolder.FilterText.SetAfterTextChanged(text =>
            {
                Model.SearchText = text;
                ViewHolder.ClearButton.Visibility = string.IsNullOrEmpty(text) ? Visibility.Gone : Visibility.Visible;
            });
            // Clear empties the field and also sets the model's text itself, so the model is
            // emptied without relying on the text-changed handler.
            ViewHolder.ClearButton.SetClickAction(() =>
            {
                ViewHolder.FilterText.Text = string.Empty;
                Model.SearchText = string.Empty;
            });
        }

        private static float GetCellHeight(ICellModel cellModel)
        {
            // All result rows share the queue row height.
            return Dimensions.SONGQUEUE_CELL_HEIGHT;
        }

        private ICellController CreateCell(ICellModel cellModel)
        {
            // Header and artist rows are chosen by item type; any other item is drawn as a song.
            switch (cellModel.ItemType)
            {
                case ItemType.Search:
                    return new SearchHeaderCellController { OnViewAllClickAction = Model.ViewAllSelected };
                case ItemType.Artist:
                    return new ArtistCellController { OnArtistSelected = NavigateToArtist };
                default:
                    var cellController = new KaraokeSongCellController { ShowSongMenu = ShowSongMenu };
                    // Tapping a song queues it last and passes a callback that shows the queued
                    // toast on that same row.
                    cellController.AlbumClickedAction = karaokeSong =>
                        singManager.SingLast(karaokeSong, () => cellController.StartToastFeedbackAnimation(Resources.Strings.SongQueuedFeedback));
                    return cellController;
            }
        }

        /// <summary>
        /// Setup fills the page with the search kind, the text and the loaded results before the
        /// push.
        /// </summary>
        private void NavigateToAllArtists(SearchItemType type, string searchText, PaginatedListCore list)
        {
            var controller = ServiceLocator.GetService<SearchViewAllArtistController>();
            controller.Setup(type, searchText, list);
            controller.TabMenuController = TabMenuController;
            NavigationController.Push(controller, true);
        }

        /// <summary>
        /// Same steps as for artists, with the song page instead.
        /// </summary>
        private void NavigateToAllSongs(SearchItemType type, string searchText, PaginatedListCore list)
        {
            var controller = ServiceLocator.GetService<SearchViewAllSongController>();
            controller.Setup(type, searchText, list);
            controller.TabMenuController = TabMenuController;
            NavigationController.Push(controller, true);
        }

        /// <summary>
        /// Opens the chosen artist's songs and passes the tab menu on.
        /// </summary>
        private void NavigateToArtist(Artist artist)
        {
            var controller = ServiceLocator.GetService<ArtistBrowseSongController>();
            controller.Artist = artist;
            controller.TabMenuController = TabMenuController;
            NavigationController.Push(controller, true);
        }

        /// <summary>
        /// The background shows before any search, the list once results came, the empty texts
        /// when a search found nothing or failed. The empty state and the loader stand inside the
        /// list container, so only its result list is hidden.
        /// </summary>
        private void OnSearchStateChanged()
        {
            SearchResultState state = Model.SearchState;
            // Example: NoResults shows the empty container with both texts; Error shows it with
            // both texts blank; Initial shows it under the background; ShowList shows only the
            // result list.
            bool noResults = state == SearchResultState.NoResults;
            ViewHolder.BackgroundImage.Visibility = state == SearchResultState.Initial ? Visibility.Visible : Visibility.Gone;
            ViewHolder.ListContainer.ResultList.Visibility = state == SearchResultState.ShowList ? Visibility.Visible : Visibility.Gone;
            ViewHolder.EmptyListContainer.Visibility = state == SearchResultState.Initial || noResults || state == SearchResultState.Error
                ? Visibility.Visible : Visibility.Gone;
            ViewHolder.EmptyListBoldText.Text = noResults ? Resources.Strings.NoDataLabelDefault : string.Empty;
            ViewHolder.EmptyListText.Text = noResults ? Resources.Strings.FilterNoResults : string.Empty;
        }

        private void ShowSongMenu(KaraokeSong karaokeSong, IAnchor anchor)
        {
            // Search results use the catalogue song menu, so these rows get the same items as
            // songs elsewhere in the catalogue.
            contextualMenuHelper.ShowSongPopup(popupMenuBuilder.GetKaraokeSongMenuItems(karaokeSong), anchor, karaokeSong,
                () => flowNavigationHelper.StartSubscriptionFlowWithLog(PageID));
        }
    }
}
