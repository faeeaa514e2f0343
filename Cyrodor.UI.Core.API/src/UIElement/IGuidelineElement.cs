using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.Style.Interface;

namespace Cyrodor.UI.Core.API.UIElement
{
    /// <summary>
    /// Guideline of a constraint container.
    /// </summary>
    public interface IGuidelineElement : IGuidelineProperty, INativeProperty, System.IDisposable
    {
    }
}
