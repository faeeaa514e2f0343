using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.Style.Interface;

namespace Cyrodor.UI.Core.API.UIElement
{
    /// <summary>
    /// Chain of elements in a constraint container.
    /// </summary>
    public interface IChainElement : IUIElement, IChainProperty
    {
    }
}
