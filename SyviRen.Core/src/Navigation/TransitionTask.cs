/*
 * Runs an asynchronous function as a flow step instead of opening a screen. It invokes OnEnter,
 * awaits the task, passes the result to OnFinish and returns it as the step's outcome. If the task
 * throws, the exception propagates from the await and OnFinish is not called.
 */
using System;
using System.Threading.Tasks;

namespace SyviRen.Core.Navigation
{
    public class TransitionTask : Transition
    {
        public delegate void OnFinishFunction(bool isFinish);
        
        private readonly Func<Task<bool>> function;

        public TransitionTask(TransitionCheck transitionCheck, Func<Task<bool>> taskFunction) : base(transitionCheck)
        {
            this.function = taskFunction;
        }

        public Action OnEnter { get; set; }

        public OnFinishFunction OnFinish { get; set; }

        public override async Task<bool> ExecuteTransition(FlowContext context)
        {
            OnEnter?.Invoke();

            var task = function.Invoke();
            var success = await task;
            OnFinish?.Invoke(success);
            return success;
        }
    }
}
