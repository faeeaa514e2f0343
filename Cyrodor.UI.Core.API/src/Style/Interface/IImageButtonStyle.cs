using Cyrodor.UI.Core.API.Style.Interface;
using Cyrodor.UI.Core.API.Graphic;
using Cyrodor.UI.Core.API.UIElement;

namespace Cyrodor.UI.Core.API.Style.Interface
{
    public interface IImageButtonStyle : IUIElementStyle
    {
        /// <summary>
        /// Set a background color for a certain state.
        /// </summary>
        /// <param name="backgroundColor">Background color.</param>
        /// <param name="state">Background color will be applied on this state.</param>
        void SetBackgroundColorForState(Color backgroundColor, ControlElementState state);
    }
}
