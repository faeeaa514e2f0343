/*
 * Colors for the song contextual menu: its background and full-screen background, header texts for
 * the song, artist and style, and the subscribe container.
 */
using Cyrodor.UI.Core.API.Graphic;

namespace SyviRen.UI.Core.API.Values.ColorGetters.Component
{
    public interface ISongContextualMenuColors
    {
        Color Background { get; }
        Color FullScreenBackground { get; }
        Color HeaderArtistText { get; }
        Color HeaderBackground { get; }
        Color HeaderInTheStyleOfText { get; }
        Color HeaderSongNameText { get; }
        Color SubscribeContainerBackground { get; }
    }
}
