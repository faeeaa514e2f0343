/*
 * Declares no members of its own, so all its behavior comes from SplashBaseView.
 */
using SyviRen.Core.Controller;
using SyviRen.Core.Values.ColorGetters.Login;

namespace SyviRen.Core.View.Login
{
    public class AppSetupView : SplashBaseView, IAppSetupView
    {

    }
}
