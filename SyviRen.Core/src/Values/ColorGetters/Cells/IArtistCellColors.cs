/*
 * Supplies the text colors for an artist name and its song count.
 */
using Cyrodor.UI.Core.API.Graphic;

namespace SyviRen.Core.Values.ColorGetters.Cells
{
    public interface IArtistCellColors
    {
        Color ArtistNameText { get; }

        Color SongCountText { get; }
    }
}
