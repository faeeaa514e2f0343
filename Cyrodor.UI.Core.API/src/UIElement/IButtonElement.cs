using Cyrodor.UI.Core.API.Style.Interface;

namespace Cyrodor.UI.Core.API.UIElement
{
    /// <summary>
    /// Clickable element with a text and colours per control state.
    /// </summary>
    public interface IButtonElement : IUIElement, IButtonStyle
    {
        string Text { get; set; }
    }
}
