using SyviRen.Core.View.Login;

namespace SyviRen.Core.Controller
{
    /// <summary>
    /// Setup screen shown while the app starts; it shows the splash layout only.
    /// </summary>
    public interface IAppSetupView : ISplashBaseView
    {
    }
}
