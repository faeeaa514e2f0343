/*
 * Immutable description of one dialog button: its label, its visual style and the action paired
 * with it.
 */
using System;

namespace Cyrodor.UI.Core.API.PopupDialog
{
    public struct DialogButton
    {
        public DialogButton(string text, DialogButtonStyle style, Action callback)
        {
            Text = text;
            Style = style;
            Callback = callback;
        }

        /// <summary>
        /// Stored as given, so it may be null.
        /// </summary>
        public Action Callback { get; }

        public DialogButtonStyle Style { get; }

        public string Text { get; }
    }
}
