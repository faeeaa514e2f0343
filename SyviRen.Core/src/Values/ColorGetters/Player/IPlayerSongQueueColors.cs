/*
 * Supplies the song queue view's read-only colours, covering its containers, list, info text and
 * buttons.
 */
namespace SyviRen.Core.Values.ColorGetters.Player
{
    using Cyrodor.UI.Core.API.Graphic;

    public interface IPlayerSongQueueColors
    {
        /// <summary>
        /// Buttons need both a Normal and a Pressed colour for background and for text, so every
        /// implementer must supply both states.
        /// </summary>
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
