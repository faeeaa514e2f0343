using Cyrodor.UI.Core.API.UIElement;

namespace SyviRen.Core.Component
{
    /// <summary>
    /// Element showing a home section title, backed by a native implementor.
    /// </summary>
    public interface ISectionTitleElement : IUIElement, ISectionTitleProperty
    {
    }
}
