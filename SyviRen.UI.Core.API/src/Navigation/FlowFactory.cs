/*
 * Creates flows and controllers by asking the service locator for the requested type, so each
 * result is whatever the locator supplies for it.
 */
using SyviRen.UI.Core.API.Navigation.Flow;
using Cyrodor.UI.Core.API.Service;

namespace SyviRen.UI.Core.API.Navigation
{
	public class FlowFactory : IFlowFactory
	{
		public T CreateFlow<T>() where T : class, IFlow
		{
			return ServiceLocator.GetService<T>();
		}

		public T CreateController<T>() where T : class, ISKFlowController
		{
			return ServiceLocator.GetService<T>();
		}
	}
}
