using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.Style.Interface;

namespace Cyrodor.UI.Core.API.UIElement
{
    /// <summary>
    /// Sign-in button element.
    /// </summary>
    public interface IAppleSignInElement : IUIElement, IAppleSignInProperty
    {
    }
}
