/*
 * Image names for a button's normal and pressed states.
 */
using Cyrodor.UI.Core.API.UIElement;

namespace Cyrodor.UI.Core.API.Property.Interface
{
    public interface IImageButtonProperty
    {
        string Image { get; set; }
        string ImagePressed { get; set; }
    }
}
