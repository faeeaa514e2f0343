using Cyrodor.UI.Core.API.UIElement.Container;

namespace Cyrodor.UI.Core.API.Dialog
{
    /// <summary>
    /// Specifies how the <see cref="IDialogButton"/> text will be styled.
    /// </summary>
    public enum DialogButtonStyle
    {
        /// <summary>
        /// Normal is the default style.
        /// </summary>
        Normal,
        Destructive,
        Cancel,
        Important
    }
}
