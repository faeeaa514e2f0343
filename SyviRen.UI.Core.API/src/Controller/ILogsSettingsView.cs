/*
 * Log settings screen with a list view and buttons to enable all or reset all.
 */
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.View;

namespace SyviRen.UI.Core.API.Controller
{
    public interface ILogsSettingsView : IViewHolder
    {
        IButtonElement EnableAllButton { get; }
		IListElement ListView { get; }
        IButtonElement ResetAllButton { get; }
    }
}
