using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.Style.Interface;

namespace Cyrodor.UI.Core.API.UIElement
{
    /// <summary>
    /// Barrier of a constraint container, placed after its reference elements.
    /// </summary>
    public interface IBarrierElement : IBarrierProperty, INativeProperty, System.IDisposable
    {
    }
}
