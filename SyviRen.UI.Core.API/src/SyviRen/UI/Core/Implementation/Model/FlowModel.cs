using System.Threading.Tasks;
using Cyrodor.UI.Core.API.Threading;
using Cyrodor.UI.Core.API.ViewModel;

namespace SyviRen.UI.Core.Implementation.Model
{
    /// <summary>
    /// Model that handles the execution of a flow.
    /// </summary>
    public abstract class FlowModel : RetryModel
    {
        /// <summary>
        /// Task execution flag.
        /// </summary>
        private TaskCompletionSource<bool> flowCompletionSource = new TaskCompletionSource<bool>();

        /// <summary>
        /// Initializes a new instance of the <see cref="FlowModel" /> class.
        /// </summary>
        /// <param name="uiThread">The UI thread.</param>
        protected FlowModel(IUIThreadQueue uiThread)
            : base(uiThread)
        {
        }

        /// <summary>
        /// Gets the task executed to await flow completion.
        /// Status is a Task of false if the flow has been cancelled, a Task of true if the flow has been successfully ended when published.
        /// Until it has been published, Status is a not started Task.
        /// </summary>
        /// <value>The execution task.</value>
        public Task<bool> ExecutionTask => this.flowCompletionSource.Task;

        /// <summary>
        /// Gets a value indicating whether the flow has been successfully ended.
        /// </summary>
        /// <value><c>true</c> if finish successfully; otherwise, <c>false</c>.</value>
        public bool FinishSuccesfully { get; private set; }

        /// <summary>
        /// Completes the flow with canceled status.
        /// </summary>
        public void CancelFlow()
        {
            // TrySetResult is used so a second completion, from Cancel or Finish, is ignored and
            // the first result stands.
            this.FinishSuccesfully = false;
            this.flowCompletionSource.TrySetResult(false);
        }

        /// <summary>
        /// Resets the execution.
        /// </summary>
        public void ResetExecution()
        {
            // Anyone still awaiting the old task is released as cancelled before a fresh source
            // replaces it; a task that already completed keeps its result.
            this.flowCompletionSource?.TrySetCanceled();

            this.FinishSuccesfully = false;
            this.flowCompletionSource = new TaskCompletionSource<bool>();

            // OnReset runs last, so overrides see the new, not-yet-completed task.
            this.OnReset();
        }

        /// <summary>
        /// Finishes the flow with success status.
        /// </summary>
        protected void FinishFlow()
        {
            this.FinishSuccesfully = true;
            this.flowCompletionSource.TrySetResult(true);
        }

        /// <summary>
        /// Called when [reset].
        /// </summary>
        protected virtual void OnReset()
        {
        }
    }
}
