/*
 * Declares the factory that FlowNavigationHelper uses to build flows before starting them.
 * FlowFactory resolves both kinds of type from the service locator.
 */
using Communication.Galaxie.Model;
using Communication.Galaxie.Request.Parameters;
using SyviRen.Core.Controller.Login;
using SyviRen.Core.Model;
using SyviRen.Core.Navigation.Flow;
using Cyrodor.UI.Core.API.Controller;

namespace SyviRen.Core.Navigation
{
    /// <summary>
    /// Creates flows and flow controllers by type.
    /// </summary>
    public interface IFlowFactory
    {
        T CreateFlow<T>() where T : class, IFlow;
        T CreateController<T>() where T : class, ISKFlowController;
    }
}
