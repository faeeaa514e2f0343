using Cyrodor.UI.Core.API.Property.Interface.Implementor;

namespace SyviRen.Core.Component
{
    /// <summary>
    /// Platform side of IBannerAdProperty for one native banner.
    /// </summary>
    public interface IBannerAdPropertyImp : IBannerAdProperty, IPropertyImplementor
    {
    }
}
