/*
 * Visual categories a dialog button can take.
 */
namespace Cyrodor.UI.Core.API.PopupDialog
{
    public enum DialogButtonStyle
    {
        Normal,
        Destructive,
        Cancel
    }
}
