/*
 * Lists artists with only the sort filter and opens the song list of a selected artist. The click
 * handler wired in SetupView gets a song controller from the service locator, gives it the artist
 * and this page's tab menu controller, and then pushes it.
 */
using SyviRen.Core.Filter;
using SyviRen.Core.Model;
using SyviRen.Core.Settings;
using Communication.Galaxie.Model;
using Cyrodor.UI.Core.API.Service;

namespace SyviRen.Core.Controller
{
    public class ArtistListController : BrowseController
    {
        public ArtistListController(ArtistListModel model, IArtistListView viewHolder, ListBaseControllerParams constructorParams, FilterSelector filterSelector) : base(model, viewHolder, constructorParams, filterSelector)
        {
            PageID = "Page_ArtistList";
        }

        protected override ListType ListType => ListType.Artist;

        protected override FilterTypes GetFilterUsed()
        {
            return FilterTypes.Sort;
        }

        protected override void SetupView()
        {
            base.SetupView();

            ((IArtistListView)ViewHolder).ArtistClickCommand += OnArtistSelected;
        }

        private void OnArtistSelected(Artist artist)
        {
            // The service locator's registration decides whether this is a new instance or a
            // shared one. Setting Artist on the next line also sets the model's ArtistID.
            ArtistBrowseSongController browseController = ServiceLocator.GetService<ArtistBrowseSongController>();
            browseController.Artist = artist;
            browseController.TabMenuController = TabMenuController;
            NavigationController.Push(browseController, true);
        }
    }
}
