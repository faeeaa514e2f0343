/*
 * Holds the two colors a loading behavior is styled with: its background and its loader.
 */
using Cyrodor.UI.Core.API.Behavior.Style;
using Cyrodor.UI.Core.API.Graphic;
using Cyrodor.UI.Core.API.Utils;

namespace Cyrodor.UI.Core.API.Behavior.Style
{
    public interface ILoadingBehaviourStyle
    {
        Color BackgroundColor { get; set; }
        Color LoaderColor { get; set; }
    }
}
