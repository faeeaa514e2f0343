/*
 * Extends the list base view with a clear-history button and a footer visibility switch.
 */
using Cyrodor.UI.Core.API.UIElement;

namespace SyviRen.Core.Controller
{
    public interface IMyHistoryView : IListBaseView
    {
        IButtonElement ClearHistoryButton { get; }
        void SetFooterContainerVisibility(bool visible);
    }
}
