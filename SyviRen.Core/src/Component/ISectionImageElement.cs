using Cyrodor.UI.Core.API.UIElement;

namespace SyviRen.Core.Component
{
    /// <summary>
    /// Element showing a home section image, backed by a native implementor.
    /// </summary>
    public interface ISectionImageElement : IUIElement, ISectionImageProperty
    {
    }
}
