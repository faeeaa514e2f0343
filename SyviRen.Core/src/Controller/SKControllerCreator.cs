/*
 * Creates controllers by asking the service locator for the requested type instead of constructing
 * them.
 */
using SyviRen.Core.Navigation;
using Cyrodor.UI.Core.API.Controller;
using Cyrodor.UI.Core.API.Service;

namespace SyviRen.Core.Controller
{
	public class SKControllerCreator : IControllerCreationDelegate
	{
		public T CreateController<T>() where T : class, ISKController
		{
			return ServiceLocator.GetService<T>();
		}
	}
}
