/*
 * Declares flow execution: StartFlow runs an IFlow and completes with a FlowResult, while the flow
 * factory and command manager are exposed for callers.
 */
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using SyviRen.Core.Navigation.Flow;
using Cyrodor.UI.Core.API.Controller;

namespace SyviRen.Core.Navigation
{
    public interface IFlowNavigator
    {
        IFlowFactory FlowFactory { get; }
        ICommandManager CommandManager { get; }
        Task<FlowResult> StartFlow(IFlow flow);
    }
}
