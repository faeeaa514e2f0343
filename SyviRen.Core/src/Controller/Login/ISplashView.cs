/*
 * Extends the splash base view with email and reconnect buttons.
 */
using SyviRen.Core.View.Login;
using Cyrodor.UI.Core.API.UIElement;

namespace SyviRen.Core.Controller.Login
{
    public interface ISplashView : ISplashBaseView
    {
        IButtonElement EmailButton { get; }
        
        IButtonElement ReconnectButton { get; }
    }
}
