/*
 * Describes an optional text input for a dialog. It holds a default value, a length limit of 32
 * unless changed, and a string callback.
 */
using System;

namespace Cyrodor.UI.Core.API.PopupDialog
{
    public class DialogTextField
    {
        public string DefaultInputValue { get; set; } = string.Empty;

        public int MaxInputLength { get; set; } = 32;

        public Action<string> ActionOnCompletion { get; set; }

        public DialogTextField(Action<string> actionOnCompletion)
        {
            ActionOnCompletion = actionOnCompletion;
        }
    }
}
