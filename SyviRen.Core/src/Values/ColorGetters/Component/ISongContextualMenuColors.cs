/*
 * Supplies song contextual menu colors: normal and full-screen backgrounds, header background,
 * song, artist and in-the-style-of header text, and a subscribe container.
 */
using Cyrodor.UI.Core.API.Graphic;

namespace SyviRen.Core.Values.ColorGetters.Component
{
    public interface ISongContextualMenuColors
    {
        Color Background { get; }

        Color FullScreenBackground { get; }

        Color HeaderArtistText { get; }

        Color HeaderBackground { get;  }

        Color HeaderInTheStyleOfText { get;  }

        Color HeaderSongNameText { get;  }

        Color SubscribeContainerBackground { get; }
    }
}
