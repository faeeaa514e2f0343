/*
 * Button text style plus background and text colors set separately for the normal and pressed
 * states.
 */
using Cyrodor.UI.Core.API.Graphic;
using Cyrodor.UI.Core.API.UIElement;

namespace Cyrodor.UI.Core.API.Style.Interface
{
    public interface IButtonStyle: ITextStyle
    {
        void SetBackgroundColorForState(Color backgroundColor, ControlElementState state);
        void SetTextColorForState(Color textColor, ControlElementState state);
    }
}
