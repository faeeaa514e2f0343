/*
 * Runs an ordered list of transitions as one navigation flow and reports its outcome through a
 * task. Start fires OnStart, builds a context and walks Transitions from index 0, awaiting each
 * transition whose ShouldTransition is true. A false result is handled by that transition's
 * CancellationFlow: stop, step back to the nearest earlier transition with GoBackEnabled, or move
 * on. The result is set once, so the first of Completed, Cancelled, None or Disposed wins, and
 * OnFinish fires only for it. Transitions must be set before Start is called.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Cyrodor.UI.Core.API.Service;
using Cyrodor.UI.Core.API.Logging;

namespace SyviRen.UI.Core.API.Navigation.Flow
{
    public abstract class Flow : IFlow, IDisposable
    {
        /// <summary>
        /// Holds the one outcome of the flow; once it is set, later TrySetResult or TrySetException
        /// calls return false.
        /// </summary>
        private readonly TaskCompletionSource<FlowResult> CompletionSource = new TaskCompletionSource<FlowResult>();

        public IList<ITransition> Transitions { get; protected set; }

        public Action<IFlow, FlowResult> OnFinish { get; set; }

        public Action<IFlow> OnStart { get; set; }

        public FlowResult FlowResult { get; private set; }

        protected readonly InstanceHolder instanceHolder = new InstanceHolder();

        protected Flow()
        {
        }

        public Task<FlowResult> Start(IFlowNavigator navigator)
        {
            OnStart?.Invoke(this);
            var context = new FlowContext(this, navigator);

            DoFlowTransition(context, 0);

            // Returned as soon as the loop first yields at an await, and completed later when the
            // loop reaches an outcome.
            return CompletionSource.Task;
        }

        public Task<FlowResult> TransitionTask => CompletionSource.Task;

        protected void SetFlowResult(FlowResult flowResult)
        {
            // Only the first outcome updates FlowResult and calls OnFinish; for example, disposing
            // after completion leaves the result as Completed.
            if (CompletionSource.TrySetResult(flowResult))
            {
                FlowResult = flowResult;
                OnFinish?.Invoke(this, flowResult);
            }
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // A flow that is still running ends as Disposed; a finished flow keeps its result.
                SetFlowResult(FlowResult.Disposed);
                instanceHolder.Dispose();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Nothing awaits this method, so the outcome is reported only through CompletionSource. A
        /// GoBack restarts the walk with a new call, and the current call returns.
        /// </summary>
        private async void DoFlowTransition(FlowContext context, int startIndex)
        {
            for (var index = startIndex; index < Transitions.Count; index++)
            {
                var transition = Transitions[index];

                try
                {
                    if (!transition.ShouldTransition)
                    {
                        continue;
                    }

                    var result = await transition.ExecuteTransition(context);
                    if (!result)
                    {
                        switch (transition.CancellationFlow)
                        {
                            case CancellationFlow.StopFlow:
                                SetFlowResult(FlowResult.Cancelled);
                                break;
                            case CancellationFlow.GoBack:
                                ExecutePreviousTransitionOrQuit(context, index);
                                break;
                            case CancellationFlow.ContinueFlow:
                                // Inside the switch, continue moves the for loop on to the next
                                // transition, so the refused step is skipped.
                                continue;
                            default:
                                throw new NotImplementedException(
                                    $"CancellationFlow {transition.CancellationFlow} not implemented");
                        }
                        return;
                    }
                }
                catch (Exception e)
                {
                    Logs.Critical($"Flow ({GetType().Name}) Transition ({transition.GetType().Name}) failed " + e.Message, "sk_ui");
                    // The exception is set first so the task faults; SetFlowResult then finds the
                    // task already complete, leaving FlowResult unchanged and OnFinish uncalled.
                    CompletionSource.TrySetException(e);
                    SetFlowResult(FlowResult.None);
                    return;
                }
            }

            SetFlowResult(FlowResult.Completed);
        }

        private int FindPreviousExecutableTransition(int cancelledTransitionIndex)
        {
            // Searching starts just before the cancelled step. For example, a cancel at 3 with
            // GoBackEnabled only on 1 returns 1, and steps 1 to 3 run again; -1 means none was
            // found.
            cancelledTransitionIndex--;
            for (var i = cancelledTransitionIndex; i >= 0; i--)
            {
                var transition = Transitions[i];
                if (transition.GoBackEnabled)
                {
                    return i;
                }
            }
            return -1;
        }
        
        private void ExecutePreviousTransitionOrQuit(FlowContext context, int cancelledTransitionIndex)
        {
            var backIndex = FindPreviousExecutableTransition(cancelledTransitionIndex);
            if (backIndex >= 0)
            {
                DoFlowTransition(context, backIndex);
            }
            else
            {
                // With no earlier go-back point, GoBack ends the flow just as StopFlow does.
                SetFlowResult(FlowResult.Cancelled);
            }
        }
    }
}
