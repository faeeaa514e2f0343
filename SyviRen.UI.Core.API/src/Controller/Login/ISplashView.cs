using SyviRen.UI.Core.API.View.Login;
using Cyrodor.UI.Core.API.UIElement;


namespace SyviRen.UI.Core.API.Controller.Login
{
    /// <summary>
    /// Splash screen adding email and reconnect buttons to the base splash view.
    /// </summary>
    public interface ISplashView : ISplashBaseView
    {
        // Properties
        IButtonElement EmailButton { get; }
        IButtonElement ReconnectButton { get; }
    }
}
