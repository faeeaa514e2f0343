/*
 * Supplies a karaoke song cell's colors: album cover background and border, artist, in-style-of
 * and song-name text, selected and unselected backgrounds, and a feedback toast.
 */
using Cyrodor.UI.Core.API.Graphic;

namespace SyviRen.Core.Values.ColorGetters.Cells
{
    public interface IKaraokeSongCellColors
    {
        Color AlbumCoverBackground { get; }

        Color AlbumCoverBorder { get;  }

        Color ArtistNameThemeDarkText { get; }

        Color ArtistNameThemeLightText { get;  }

        Color FeedbackToastBackground { get;  }

        Color FeedbackToastText { get; }

        Color InStyleOfThemeDarkText { get; }

        Color InStyleOfThemeLightText { get; }

        /// <summary>
        /// Ten of the fourteen colors come in ThemeDark and ThemeLight pairs, so an implementation
        /// must supply both variants of each.
        /// </summary>
        Color SelectedSongThemeDarkBackground { get; }

        Color SelectedSongThemeLightBackground { get; }

        Color SongNameThemeDarkText { get; }

        Color SongNameThemeLightText { get; }

        Color UnselectedSongThemeDarkBackground { get; }

        Color UnselectedSongThemeLightBackground { get; }
    }
}
