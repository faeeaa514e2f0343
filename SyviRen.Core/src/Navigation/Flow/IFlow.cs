/*
 * Contract for a disposable flow that runs its transitions through a navigator and exposes one
 * FlowResult, both as a property and through an awaitable task.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace SyviRen.Core.Navigation.Flow
{
    public partial interface IFlow : IDisposable
    {
        IList<ITransition> Transitions { get; }

        Action<IFlow, FlowResult> OnFinish { get; set; }
        Action<IFlow> OnStart { get; set; }

        FlowResult FlowResult { get; }

        // Starts the transition and return the associated TransitionCompletionSource
        Task<FlowResult> Start(IFlowNavigator navigator);

        Task<FlowResult> TransitionTask { get; }
    }
}
