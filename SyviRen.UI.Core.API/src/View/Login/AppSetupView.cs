/*
 * Adds nothing to SplashBaseView; it only pairs that splash layout with IAppSetupView.
 */
using SyviRen.UI.Core.API.Component;
using SyviRen.UI.Core.API.Controller;

namespace SyviRen.UI.Core.API.View.Login
{
	public class AppSetupView : SplashBaseView, IAppSetupView
	{
		public AppSetupView() { }
	}
}
