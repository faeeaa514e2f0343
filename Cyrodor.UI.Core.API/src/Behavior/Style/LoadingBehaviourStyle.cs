/*
 * Holds loader colours, defaulting to a transparent background and a white loader.
 */
using Cyrodor.UI.Core.API.Graphic;

namespace Cyrodor.UI.Core.API.Behavior.Style
{
    public class LoadingBehaviourStyle : ILoadingBehaviourStyle
    {

        public Color BackgroundColor { get; set; } = Color.TRANSPARENT;
        public Color LoaderColor { get; set; } = Color.WHITE;
    }
}
