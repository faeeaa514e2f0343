/*
 * Resolves flows and flow controllers by asking the service locator for the requested type;
 * nothing is constructed here.
 */
using SyviRen.Core.Navigation.Flow;
using Cyrodor.UI.Core.API.Service;

namespace SyviRen.Core.Navigation {
	public class FlowFactory : IFlowFactory {
		public T CreateFlow<T>() where T : class, IFlow {
			return ServiceLocator.GetService<T>();
		}

		public T CreateController<T>() where T : class, ISKFlowController {
			return ServiceLocator.GetService<T>();
		}
	}
}
