/*
 * Lists every artist found by one kind of search. Setup stores the result title, the search text
 * and the page of results already loaded on the model. SetupView later writes the title and the
 * text to the header labels. The list has paging on, and choosing an artist opens that artist's
 * songs with this page's tab menu.
 */
using Communication.Galaxie.Model;
using SyviRen.Core.Behavior;
using SyviRen.Core.Controller.CellController;
using SyviRen.Core.Model;
using SyviRen.Core.Values;
using Cyrodor.UI.Core.API.Behavior;
using Cyrodor.UI.Core.API.List;
using Cyrodor.UI.Core.API.List.Controller;
using Cyrodor.UI.Core.API.List.Model;
using Cyrodor.UI.Core.API.Service;
using Cyrodor.UI.Core.API.Utils;

namespace SyviRen.Core.Controller
{
    /// <summary>
    /// All the artists a search found, paged, under the search text; an artist opens its songs.
    /// </summary>
    public class SearchViewAllArtistController : SKController<SearchViewAllArtistModel, ISearchViewAllArtistView>
    {
        /// <summary>
        /// Kept from Setup until SetupView writes them to the header labels.
        /// </summary>
        private string headerText;
        private string searchText;

        public SearchViewAllArtistController(SearchViewAllArtistModel model, ISearchViewAllArtistView viewHolder, ControllerConstructorParams constructorParams)
            : base(model, viewHolder, constructorParams)
        {
            PageID = "Page_SearchViewAllArtists";
        }

        public TabMenuController TabMenuController { get; set; }

        public void Setup(SearchItemType type, string text, PaginatedListCore list)
        {
            // The title comes from the search kind, in the same way the search tab titles its
            // results.
            headerText = SearchModel.CreateResultTitle(type);
            searchText = text;
            // The list starts from the results the search tab already loaded.
            Model.PreloadedList = list;
        }

        protected override void OnCreateBehaviour()
        {
            base.OnCreateBehaviour();
            var adapter = new ListAdapter(cellModel => new ArtistCellController { OnArtistSelected = NavigateToArtist }, cellModel => Dimensions.SONGQUEUE_CELL_HEIGHT);
            // Every row is an artist row of the queue row height, and paging is on for this list.
            AddBehaviour(new ListBehavior(ViewHolder.ArtistListElement, adapter) { EnablePaging = true });
        }

        protected override void SetupView()
        {
            base.SetupView();
            ViewHolder.HeaderLabel.Text = headerText;
            ViewHolder.QueryTextLabel.Text = searchText;
        }

        private void NavigateToArtist(Artist artist)
        {
            var controller = ServiceLocator.GetService<ArtistBrowseSongController>();
            controller.Artist = artist;
            controller.TabMenuController = TabMenuController;
            NavigationController.Push(controller, true);
        }
    }
}
