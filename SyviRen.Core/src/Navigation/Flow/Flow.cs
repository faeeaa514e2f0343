/*
 * Runs an ordered list of transitions one after another against a shared context, and reports the
 * outcome through a task that completes only once. Start fires OnStart, builds a FlowContext from
 * the flow and the navigator, and begins the loop at index 0 without awaiting it, so callers await
 * the returned task instead. Completion, cancellation, disposal and a transition's exception all
 * go through one TaskCompletionSource, so the first to arrive wins and OnFinish fires only for it.
 * Transitions is read by the loop, so subclasses set it before Start.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Cyrodor.UI.Core.API.Logging;
using Cyrodor.UI.Core.API.Service;

namespace SyviRen.Core.Navigation.Flow
{
    public abstract class Flow : IFlow
    {
        /// <summary>
        /// Disposed along with the flow in Dispose(true), after the result has been set to
        /// Disposed.
        /// </summary>
        protected readonly InstanceHolder instanceHolder = new InstanceHolder();
        // Flows can only be finished (transitioned) once.
        private readonly TaskCompletionSource<FlowResult> CompletionSource = new TaskCompletionSource<FlowResult>();

        public IList<ITransition> Transitions { get; protected set; }

        public Action<IFlow, FlowResult> OnFinish { get; set; }
        public Action<IFlow> OnStart { get; set; }

        public FlowResult FlowResult { get; private set; }

        public Task<FlowResult> Start(IFlowNavigator navigator)
        {
            OnStart?.Invoke(this);

            FlowContext context = new FlowContext(this, navigator);

            DoFlowTransition(context, 0);

            return CompletionSource.Task;
        }

        protected Flow()
        {
        }

        protected void SetFlowResult(FlowResult flowResult)
        {
            // TrySetResult returns false once the task is done, so FlowResult and OnFinish keep
            // the first outcome; disposing after Completed leaves Completed.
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
                // Waiting callers see Disposed if the flow is still running; otherwise this does
                // nothing.
                SetFlowResult(FlowResult.Disposed);
                instanceHolder.Dispose();
            }
        }

        /// <summary>
        /// Start cannot await this, so outcomes reach callers only through CompletionSource; GoBack
        /// re-enters it with an earlier startIndex.
        /// </summary>
        private async void DoFlowTransition(FlowContext context, int startIndex)
        {
            for (int i = startIndex; i < Transitions.Count; i++)
            {
                ITransition transition = Transitions[i];

                try
                {
                    // Transitions with ShouldTransition false are skipped as if they had passed.
                    if (transition.ShouldTransition)
                    {
                        bool result = await transition.ExecuteTransition(context);

                        if (!result)
                        {
                            switch (transition.CancellationFlow)
                            {
                                case CancellationFlow.StopFlow:
                                    SetFlowResult(FlowResult.Cancelled);

                                    return;

                                case CancellationFlow.GoBack:

                                    // The earlier index starts a new loop, and this one returns so
                                    // only one loop runs on.
                                    ExecutePreviousTransitionOrQuit(context, i);

                                    return;

                                case CancellationFlow.ContinueFlow:
                                    continue;

                                default:
                                    throw new NotImplementedException($"CancellationFlow {transition.CancellationFlow} not implemented");
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    Logs.Critical("Flow (" + GetType().Name + ") Transition (" + transition.GetType().Name + ") failed " + e.Message, "sk_ui");
                    // The task faults with the exception, while FlowResult and OnFinish get None,
                    // unless the flow already finished.
                    if (CompletionSource.TrySetException(e))
                    {
                        FlowResult = FlowResult.None;
                        OnFinish?.Invoke(this, FlowResult.None);
                    }
                    return;
                }
            }

            SetFlowResult(FlowResult.Completed);
        }

        /// <summary>
        /// Searches backwards from the index before the cancelled one; cancelled at 3 with only
        /// index 1 GoBackEnabled gives 1, and cancelled at 0 gives -1.
        /// </summary>
        private int FindPreviousExecutableTransition(int cancelledTransitionIndex)
        {
            cancelledTransitionIndex--;
            for (int i = cancelledTransitionIndex; i >= 0; i--)
            {
                ITransition transition = Transitions[i];
                if (transition.GoBackEnabled)
                {
                    return i;
                }
            }

            return -1;
        }

        private void ExecutePreviousTransitionOrQuit(FlowContext context, int cancelledTransitionIndex)
        {
            int previousTransitionIndex = FindPreviousExecutableTransition(cancelledTransitionIndex);

            if (previousTransitionIndex >= 0)
            {
                DoFlowTransition(context, previousTransitionIndex);
            }
            else
            {
                SetFlowResult(FlowResult.Cancelled);
            }
        }

        #region IDisposable Support

        public Task<FlowResult> TransitionTask => CompletionSource.Task;

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
