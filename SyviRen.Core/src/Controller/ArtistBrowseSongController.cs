/*
 * Lists the songs of one artist, and the constructor turns off the view holder's header. The
 * artist comes either as an Artist object or as a bare id, and both end up in Model.ArtistID. The
 * title comes from ArtistName or, failing that, from the artist's name.
 */
using SyviRen.Core.Filter;
using SyviRen.Core.Model;
using Communication.Galaxie.Model;
using SyviRen.Core.Settings;
using Cyrodor.UI.Core.API.Logging;
using Cyrodor.UI.Core.API.UIElement;

namespace SyviRen.Core.Controller
{
    public class ArtistBrowseSongController : BrowseController
    {
        private Artist artist;

        public ArtistBrowseSongController(ArtistSongModel model, IBrowseView viewHolder, ListBaseControllerParams constructorParams, FilterSelector filterSelector) : base(model, viewHolder, constructorParams, filterSelector)
        {
            PageID = "Page_ArtistSongList";
            viewHolder.HasHeader = false;
        }

        public Artist Artist
        {
            get => artist;
            set
            {
                artist = value;
                Model.ArtistID = artist?.Id;
            }
        }

        public string ArtistID
        {
            get => Model.ArtistID;
            // Writes straight to the model, so the artist field keeps whatever it held before.
            set => Model.ArtistID = value;
        }

        public string ArtistName { get; set; }

        protected override ListType ListType => ListType.ArtistSong;

        protected override void OnCreateHeaderComponents()
        {
            base.OnCreateHeaderComponents();

            HeaderComponents.Title = ArtistName ?? Artist?.Name;
        }
    }
}
