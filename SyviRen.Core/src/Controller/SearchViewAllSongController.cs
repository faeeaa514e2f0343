/*
 * Lists every song found by one kind of search, in pages. Setup stores the result title, the
 * search text and the results already loaded, and SetupView writes the title and the text to the
 * header labels.
 */
using SyviRen.Core.Model;
using SyviRen.UI.Core.API.Model;

namespace SyviRen.Core.Controller
{
    /// <summary>
    /// All the songs one kind of search found, paged, under the search text.
    /// </summary>
    public class SearchViewAllSongController : ListBaseController<PaginatedSongListModel, ISearchViewAllSongView>
    {
        private string headerText;
        private string searchText;

        public SearchViewAllSongController(PaginatedSongListModel model, ISearchViewAllSongView viewHolder, ListBaseControllerParams constructorParams)
            : base(model, viewHolder, constructorParams)
        {
            PageID = "Page_SearchViewAllSongs";
        }

        /// <summary>
        /// Must run before SetupView, which reads the title and the text stored here.
        /// </summary>
        public void Setup(SearchItemType type, string text, PaginatedListCore list)
        {
            headerText = SearchModel.CreateResultTitle(type);
            searchText = text;
            Model.PreloadedList = list;
        }

        protected override void SetupView()
        {
            base.SetupView();
            ViewHolder.HeaderLabel.Text = headerText;
            ViewHolder.QueryTextLabel.Text = searchText;
        }
    }
}
