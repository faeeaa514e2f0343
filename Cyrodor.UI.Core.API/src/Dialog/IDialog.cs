using System;
using System.Collections.Immutable;
using Cyrodor.UI.Core.API.Graphic;
using Cyrodor.UI.Core.API.Logging;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Container;

namespace Cyrodor.UI.Core.API.Dialog
{
    /// <summary>
    /// A dialog managed by an IDialogPresenter.
    /// </summary>
    public interface IDialog
    {
        void Close();

        /// <summary>
        /// onDismissed is called when the dialog goes away.
        /// </summary>
        void Show(Action onDismissed);

        /// <summary>
        /// Determines whether this dialog is dismissible.
        /// </summary>
        bool IsDismissible { get; }

        /// <summary>
        /// Callback invoked when dialog is dismissed by the user.
        /// </summary>
        Action OnCancel { get; }
    }
}
