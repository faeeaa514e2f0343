/*
 * Starts a nested flow as one step of the current flow. It creates TFlow through the context's
 * factory and lets OnEnter configure it before StartFlow runs. It then awaits the FlowResult and
 * hands it to OnFinish together with the flow.
 */
using System;
using System.Threading.Tasks;
using SyviRen.Core.Navigation.Flow;

namespace SyviRen.Core.Navigation
{
    public class TransitionToFlow<TFlow> : Transition where TFlow : class, IFlow
    {
        public delegate void OnEnterFunction(TFlow flow);

        public delegate void OnFinishFunction(TFlow flow, FlowResult result);

        public TransitionToFlow(TransitionCheck transitionCheck) : base(transitionCheck)
        {
        }

        public OnEnterFunction OnEnter { get; set; }

        public OnFinishFunction OnFinish { get; set; }

        public override async Task<bool> ExecuteTransition(FlowContext context)
        {
            var newFlow = context.FlowFactory.CreateFlow<TFlow>();
            OnEnter?.Invoke(newFlow);

            var task = context.Navigator.StartFlow(newFlow);
            var result = await task;
            OnFinish?.Invoke(newFlow, result);
            // Only Completed counts as success; any other FlowResult makes this step report false.
            return result == FlowResult.Completed;
        }
    }
}
