/*
 * Turns a SystemDialogBuilder into an IDialog.
 */
using Cyrodor.UI.Core.API.Utils;

namespace Cyrodor.UI.Core.API.Dialog
{
    public interface ISystemDialogBuilder
    {
        IDialog Build(SystemDialogBuilder systemDialogBuilder);
    }
}
