/*
 * Shows dialogs one at a time from a queue of at most five. The dialog at index 0 is the visible
 * one. Each dialog is shown with RemoveCurrentDialog as its callback, which takes it off the queue
 * and shows the next. Show and Close calls on dialogs go through the IUIThreadQueue, but the queue
 * itself changes on the calling thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cyrodor.UI.Core.API.Threading;

namespace Cyrodor.UI.Core.API.Dialog
{
    public class DialogPresenter : IDialogPresenter
    {
        private const int MAX_CAPACITY = 5;
        private readonly IUIThreadQueue uiThread;
        protected readonly List<IDialog> Dialogs = new List<IDialog>(MAX_CAPACITY);

        public DialogPresenter(IUIThreadQueue uiThread)
        {
            this.uiThread = uiThread ?? throw new ArgumentNullException(nameof(uiThread));
        }

        public bool IsPresentingDialog => Dialogs.Count > 0;

        public bool Dismiss(IDialog dialog)
        {
            if (CanDismiss() && dialog != null && dialog.IsDismissible)
            {
                // Index 0 is the dialog on screen, so it is closed on the UI thread. A dialog
                // further back has not been shown yet and is just removed. A dialog not in the
                // queue (index -1) gives false.
                var index = Dialogs.IndexOf(dialog);
                if (index == 0)
                {
                    return DismissCurrentDialog();
                }
                if (index >= 1)
                {
                    return Dialogs.Remove(dialog);
                }
            }
            return false;
        }

        public bool DismissCurrentDialog()
        {
            if (CanDismiss())
            {
                var dialog = GetCurrentDialog();
                if (dialog != null && dialog.IsDismissible)
                {
                    uiThread.Call(() => dialog.Close());
                    return true;
                }
            }
            return false;
        }

        public virtual void Show(IDialog dialog)
        {
            if (dialog != null)
            {
                // AddDialog drops the dialog when five are already queued. The count then stays 5
                // and nothing new is shown. A count of 1 means the queue was empty before, so this
                // dialog is shown at once; any other dialog waits for RemoveCurrentDialog.
                AddDialog(dialog);
                if (Dialogs.Count == 1)
                {
                    ShowFirst();
                }
            }
        }

        /// <summary>
        /// Override point that lets subclasses block every dismissal; the base class always allows
        /// them.
        /// </summary>
        protected virtual bool CanDismiss()
        {
            return true;
        }

        protected void AddDialog(IDialog dialog)
        {
            if (Dialogs.Count < MAX_CAPACITY)
            {
                Dialogs.Add(dialog);
            }
        }

        protected void ShowFirst()
        {
            // The first dialog is captured now, on the calling thread, and shown later from the UI
            // thread queue.
            var firstDialog = Dialogs.FirstOrDefault();
            uiThread.Call(() => { firstDialog?.Show(RemoveCurrentDialog); });
        }

        private IDialog GetCurrentDialog()
        {
            if (IsPresentingDialog)
            {
                return Dialogs.ElementAt(0);
            }
            return null;
        }

        private void RemoveCurrentDialog()
        {
            var currentDialog = GetCurrentDialog();
            if (currentDialog != null)
            {
                Dialogs.Remove(currentDialog);
                if (IsPresentingDialog)
                {
                    ShowFirst();
                }
            }
        }
    }
}
