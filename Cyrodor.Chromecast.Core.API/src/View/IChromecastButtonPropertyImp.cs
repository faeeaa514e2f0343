using Cyrodor.UI.Core.API.Property.Interface.Implementor;

namespace Cyrodor.Chromecast.Core.API.View {
    /// <summary>
    /// Platform implementor behind <see cref="ChromecastButton"/>.
    /// </summary>
    public interface IChromecastButtonPropertyImp : IChromecastButtonProperty, IPropertyImplementor {
    }
}
