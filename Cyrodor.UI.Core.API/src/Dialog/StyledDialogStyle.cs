/*
 * Groups the styles StyledDialogBuilder applies to each part of a dialog: the container, the
 * optional dismiss image and its style, the image, title, message and text input, and one style
 * for each button kind. DefaultBackground is created with the style and has no setter.
 */
using Cyrodor.UI.Core.API.Style;
using Cyrodor.UI.Core.API.UIElement;

namespace Cyrodor.UI.Core.API.Dialog
{
    public class StyledDialogStyle
    {
        public ButtonElementStyle DestructiveButtonStyle { get; set; }

        public UIElementStyle DialogStyle { get; set; }

        public Image DismissImage { get; set; }

        public UIElementStyle DismissImageStyle { get; set; }

        public UIElementStyle ImageStyle { get; set; }

        public ButtonElementStyle ImportantButtonStyle { get; set; }

        public TextElementStyle MessageStyle { get; set; }

        public ButtonElementStyle NormalButtonStyle { get; set; }

        public TextElementStyle TitleStyle { get; set; }

        public EditTextElementStyle TextInputStyle { get; set; }

        public StyledDialogBackground DefaultBackground { get; } = new StyledDialogBackground();
    }
}
