/*
 * Collects a dialog's title, message, buttons, optional text field, dismissibility and cancel
 * action through chainable setters. Every setter returns the same instance, so calls can be
 * chained. The finished builder is what IDialogPresenter shows, dismisses and lists.
 */
using System;
using System.Collections.Generic;

namespace Cyrodor.UI.Core.API.PopupDialog
{
    public class PopupDialogBuilder
    {
        /// <summary>
        /// The list is mutable and shared, so callers can edit it directly as well as through the
        /// Add and Clear methods.
        /// </summary>
        public List<DialogButton> Buttons { get; } = new List<DialogButton>();

        /// <summary>
        /// Starts as a no-op so it is non-null until SetDefaultCancelAction stores something else,
        /// including null.
        /// </summary>
        public Action DefaultCancelAction { get; private set; } = () => { return; };

        /// <summary>
        /// Dialogs are dismissible unless SetIsDismissible(false) is called.
        /// </summary>
        public bool IsDismissible { get; private set; } = true;

        public string Message { get; private set; }

        public DialogTextField TextField { get; private set; }

        public string Title { get; private set; }

        public PopupDialogBuilder AddButton(DialogButton button)
        {
            Buttons.Add(button);
            return this;
        }

        /// <summary>
        /// List.AddRange throws ArgumentNullException for a null array.
        /// </summary>
        public PopupDialogBuilder AddButtons(DialogButton[] buttons)
        {
            Buttons.AddRange(buttons);
            return this;
        }

        public PopupDialogBuilder ClearButtons()
        {
            Buttons.Clear();
            return this;
        }

        public PopupDialogBuilder SetDefaultCancelAction(Action action)
        {
            DefaultCancelAction = action;
            return this;
        }

        public PopupDialogBuilder SetIsDismissible(bool isDismissible)
        {
            IsDismissible = isDismissible;
            return this;
        }

        public PopupDialogBuilder SetMessage(string message)
        {
            Message = message;
            return this;
        }

        public PopupDialogBuilder SetTextField(DialogTextField textField)
        {
            TextField = textField;
            return this;
        }

        public PopupDialogBuilder SetTitle(string title)
        {
            Title = title;
            return this;
        }
    }
}
