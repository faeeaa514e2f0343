using Cyrodor.UI.Core.API.UIElement;

namespace SyviRen.Core.Component
{
    /// <summary>
    /// Element showing a banner ad.
    /// </summary>
    public interface IBannerAdElement : IUIElement, IBannerAdProperty
    {
    }
}
