/*
 * Supplies an add-song cell's colors: background, add-song text and song-info text.
 */
using Cyrodor.UI.Core.API.Graphic;

namespace SyviRen.Core.Values.ColorGetters.Cells
{
    public interface IAddSongCellColors
    {
        Color AddSongText { get; }

        Color Background { get; }

        Color SongInfoText { get; }
    }
}
