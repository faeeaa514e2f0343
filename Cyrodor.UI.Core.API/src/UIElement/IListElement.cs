using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.Style.Interface;

namespace Cyrodor.UI.Core.API.UIElement
{
    /// <summary>
    /// Element listing cell models through an adapter.
    /// </summary>
    public interface IListElement : IUIElement, IListStyle, IListProperty
    {
    }
}
