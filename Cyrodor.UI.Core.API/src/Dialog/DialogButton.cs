using System;

namespace Cyrodor.UI.Core.API.Dialog
{
    /// <summary>
    /// Represents a button in a dialog box.
    /// </summary>
    public struct DialogButton
    {
        /// <summary>
        /// Called when the button is pressed.
        /// </summary>
        public Action Callback { get; }
        /// <summary>
        /// Determines the style of the <see cref="IUIElement"/> when it is displayed
        /// and what color some of the elements will be.
        /// </summary>
        public DialogButtonStyle Style { get; }
        /// <summary>
        /// The text the button will display
        /// </summary>
        public string Text { get; }

        /// <summary>
        /// Creates a new <see cref="DialogButton"/> object.
        /// </summary>
        /// <param name="text">The text that will to be displayed on the button.</param>
        /// <param name="style">The <see cref="DialogButtonStyle"/> that will be used for this button.</param>
        /// <param name="callback">The action to perform when the button is pressed.</param>
        public DialogButton(string text, DialogButtonStyle style = DialogButtonStyle.Normal, Action callback = null)
        {
            // No argument is checked here, and default(DialogButton) leaves Text and Callback
            // null, so consumers must handle a null callback or null text.
            Text = text;
            Style = style;
            Callback = callback;
        }
    }
}
