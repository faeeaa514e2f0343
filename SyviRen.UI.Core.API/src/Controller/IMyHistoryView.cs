/*
 * Song history list with a footer container that can be hidden and a button to clear history.
 */
using SyviRen.UI.Core.API.Behavior;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.View;

namespace SyviRen.UI.Core.API.Controller
{
    public interface IMyHistoryView : IListBaseView
    {
        void SetFooterContainerVisibility(bool visible);
        IButtonElement ClearHistoryButton { get; }
    }
}
