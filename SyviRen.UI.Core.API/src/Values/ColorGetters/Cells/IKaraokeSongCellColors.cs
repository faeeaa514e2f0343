/*
 * Supplies the colors for a karaoke song cell: album cover, artist, style and song name text,
 * selected and unselected backgrounds, and a feedback toast. Most text and background colors come
 * in dark and light theme pairs, so a caller picks the member that matches the active theme.
 */
using Cyrodor.UI.Core.API.Graphic;

namespace SyviRen.UI.Core.API.Values.ColorGetters.Cells
{
    public interface IKaraokeSongCellColors
    {
        Color AlbumCoverBackground { get; }
        Color AlbumCoverBorder { get; }
        Color ArtistNameThemeDarkText { get; }
        Color ArtistNameThemeLightText { get; }
        Color FeedbackToastBackground { get; }
        Color FeedbackToastText { get; }
        Color InStyleOfThemeDarkText { get; }
        Color InStyleOfThemeLightText { get; }
        Color SelectedSongThemeDarkBackground { get; }
        Color SelectedSongThemeLightBackground { get; }
        Color SongNameThemeDarkText { get; }
        Color SongNameThemeLightText { get; }
        Color UnselectedSongThemeDarkBackground { get; }
        Color UnselectedSongThemeLightBackground { get; }
    }
}
