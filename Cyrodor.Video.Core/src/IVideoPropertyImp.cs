using Cyrodor.UI.Core.API.Property.Interface.Implementor;

namespace Cyrodor.Video.Core.Property
{
    /// <summary>
    /// Platform implementor behind <see cref="VideoElement"/>.
    /// </summary>
    public interface IVideoPropertyImp : IVideoProperty, IPropertyImplementor
    {
    }
}
