using Cyrodor.UI.Behavior.Style;
using Cyrodor.UI.Graphic;

namespace SyviRen.Core.Values.ColorGetters
{
    /// <summary>
    /// Background and loading style for the My Karaoke screen.
    /// </summary>
    public interface IMyKaraokeColors
    {
        Color Background { get; }
        
        LoadingBehaviourStyle LoadingStyle { get; }
    }
}
