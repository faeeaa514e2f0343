/*
 * Declares the color sets for the add-song cell and the artist cell, each property a single Color.
 */
using Cyrodor.UI.Core.API.Graphic;

namespace SyviRen.UI.Core.API.Values.ColorGetters.Cells
{
    public interface IAddSongCellColors
    {
        Color AddSongText { get; }
        Color Background { get; }
        Color SongInfoText { get; }
    }

    public interface IArtistCellColors
    {
        Color ArtistNameText { get; }
        Color SongCountText { get; }
    }
}
