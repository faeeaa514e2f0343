/*
 * Loader style adding a single color on top of base style.
 */
using Cyrodor.UI.Core.API.Graphic;

namespace Cyrodor.UI.Core.API.Style.Interface
{
    public interface ILoaderStyle : IUIElementStyle
    {
        Color Color { get; set; }
    }
}
