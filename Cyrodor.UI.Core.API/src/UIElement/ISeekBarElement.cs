using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.Style.Interface;

namespace Cyrodor.UI.Core.API.UIElement
{
    /// <summary>
    /// Seek bar with a value, a buffer position and touch tracking.
    /// </summary>
    public interface ISeekBarElement : IUIElement, ISeekBarStyle, ISeekBarProperty
    {
    }
}
