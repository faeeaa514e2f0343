/*
 * Declares a single background color and a loading style for the My Karaoke view.
 */
using Cyrodor.UI.Core.API.Behavior.Style;
using Cyrodor.UI.Core.API.Graphic;

namespace SyviRen.UI.Core.API.Values.ColorGetters
{
    public interface IMyKaraokeColors
    {
        Color Background { get; }
        LoadingBehaviourStyle LoadingStyle { get; }
    }
}
