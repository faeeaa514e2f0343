/*
 * Contract for showing and dismissing dialogs, identified by their builder instances.
 */
namespace Cyrodor.UI.Core.API.PopupDialog
{
    public interface IDialogPresenter
    {
        void DismissAllDialogs();

        void DismissDialog(PopupDialogBuilder builder);

        PopupDialogBuilder[] GetDialogs();

        void Show(PopupDialogBuilder builder);
    }
}
