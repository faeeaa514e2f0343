using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.Style.Interface;

namespace Cyrodor.UI.Core.API.UIElement
{
    /// <summary>
    /// Button showing an image beside its text.
    /// </summary>
    public interface IImageTextButtonElement : IButtonElement, IImageTextButtonProperty
    {
    }
}
