/*
 * Declares generic creation of flows and flow controllers, both constrained to reference types.
 */
using SyviRen.UI.Core.API.Navigation.Flow;

namespace SyviRen.UI.Core.API.Navigation
{
    public interface IFlowFactory
    {
        T CreateFlow<T>() where T : class, IFlow;

        T CreateController<T>() where T : class, ISKFlowController;
    }
}
