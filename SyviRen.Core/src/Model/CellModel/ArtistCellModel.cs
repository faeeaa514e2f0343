/*
 * A list cell model wrapping an Artist, where assigning the artist also copies its Id into the
 * cell's Id, or null when the artist is null.
 */
using Communication.Galaxie.Model;
using Cyrodor.UI.Core.API.UIElement;

namespace SyviRen.Core.Model.CellModel
{
    public class ArtistCellModel : global::Cyrodor.UI.Core.API.List.Model.CellModel
    {
        Artist artist;

        public Artist Artist
        {
            get => artist;
            set
            {
                artist = value;
                Id = artist?.Id;
            }
        }

        public override bool IsEnabled 
        { 
            get => true;
            set {} 
        }

        /// <summary>
        /// Clearing the artist through the setter also resets Id to null before the base disposal
        /// runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Artist = null;
            }
            base.Dispose(disposing);
        }
    }
}
