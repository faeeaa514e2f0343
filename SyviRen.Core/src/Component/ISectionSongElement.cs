using Cyrodor.UI.Core.API.UIElement;

namespace SyviRen.Core.Component
{
    /// <summary>
    /// Element showing a home section song, backed by a native implementor.
    /// </summary>
    public interface ISectionSongElement : IUIElement, ISectionSongProperty
    {
    }
}
