/*
 * Declares a disposable flow that starts with a navigator and asynchronously returns its
 * FlowResult. It exposes settable start and finish callbacks.
 */
using System;
using System.Threading.Tasks;
using SyviRen.UI.Core.API.Navigation;

namespace SyviRen.UI.Core.API.Navigation.Flow
{
    public interface IFlow : IDisposable
    {
        Task<FlowResult> Start(IFlowNavigator navigator);

        Action<IFlow, FlowResult> OnFinish { get; set; }

        Action<IFlow> OnStart { get; set; }
        FlowResult FlowResult { get; }
    }
}
