/*
 * Supplies the My Karaoke screen's background color and its loading behaviour style.
 */
using Cyrodor.UI.Core.API.Behavior.Style;
using Cyrodor.UI.Core.API.Graphic;

namespace SyviRen.Core.Values.ColorGetters
{
    public interface IMyKaraokeColors
    {
        Color Background { get; }
        
        LoadingBehaviourStyle LoadingStyle { get; }
    }
}
