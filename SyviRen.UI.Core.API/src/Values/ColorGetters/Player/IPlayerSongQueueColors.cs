/*
 * Colors for the player song queue: container, controls and info backgrounds, info text with an
 * attributed variant, list background and separator, and buttons with a border plus normal and
 * pressed background and text colors.
 */
using Cyrodor.UI.Core.API.Graphic;

namespace SyviRen.UI.Core.API.Values.ColorGetters.Player
{
    public interface IPlayerSongQueueColors
    {
        Color ButtonBackgroundNormal { get; }
        Color ButtonBackgroundPressed { get; }
        Color ButtonBorder { get; }
        Color ButtonTextNormal { get; }
        Color ButtonTextPressed { get; }
        Color ContainerBackground { get; }
        Color ControlsContainerBackground { get; }
        Color InfoContainerBackground { get; }
        Color InfoText { get; }
        Color InfoTextAttributed { get; }
        Color ListBackground { get; }
        Color ListSeparator { get; }
    }
}
