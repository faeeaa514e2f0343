/*
 * Declares the logs settings screen: a list element alongside enable-all and reset-all buttons.
 */
using Cyrodor.UI.Core.API.View;
using Cyrodor.UI.Core.API.UIElement;

namespace SyviRen.Core.Controller
{
    public interface ILogsSettingsView : IViewHolder
    {
        IButtonElement EnableAllButton { get; }
        IListElement ListView { get; }
        IButtonElement ResetAllButton { get; }
    }
}
