/*
 * Editable text adds a hint, an action for return, and an after-change callback that receives the
 * text.
 */
using System;

namespace Cyrodor.UI.Core.API.Property.Interface
{
    public interface IEditTextProperty : ITextProperty
    {
        string Hint { get; set; }

        Action OnReturnAction { get; set; }

        void SetAfterTextChanged(Action<String> editAction);
    }
}
