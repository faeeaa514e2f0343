namespace SyviRen.Core.Model
{
    using System.Threading.Tasks;
    using Cyrodor.UI.Core.API.Threading;

    /// <summary>
    /// Flow Model
    /// </summary>
    public abstract class FlowModel : RetryModel
    {
        private TaskCompletionSource<bool> flowCompletionSource = new TaskCompletionSource<bool>();

        /// <summary>
        /// Constructor of FlowModel
        /// </summary>
        /// <param name="uiThread">The UI thread instance</param>
        protected FlowModel(IUIThreadQueue uiThread) : base(uiThread)
        {                   
        }

        /// <summary>
        /// Get the execution task
        /// </summary>
        public Task<bool> ExecutionTask
        {
            get
            {
                return flowCompletionSource.Task;
            }
        }

        /// <summary>
        /// Get if the executaion finished successfully
        /// </summary>
        public bool FinishSuccesfully { get; private set; }

        /// <summary>
        /// Reset execution
        /// </summary>
        public void ResetExecution()
        {
            // Waiters on the old task see it cancelled, not completed, before a fresh source
            // replaces it.
            flowCompletionSource?.TrySetCanceled();
            FinishSuccesfully = false;
            flowCompletionSource = new TaskCompletionSource<bool>();
            OnReset();
        }

        /// <summary>
        /// Cancel flow
        /// </summary>
        public void CancelFlow()
        {
            FinishSuccesfully = false;
            // TrySetResult ignores a flow that has already ended, so a late cancel or finish
            // cannot change the first result, though the flag is still overwritten.
            flowCompletionSource.TrySetResult(false);
        }

        /// <summary>
        /// Finish the flow successfully
        /// </summary>
        protected void FinishFlow()
        {
            FinishSuccesfully = true;
            flowCompletionSource.TrySetResult(true);
        }

        /// <summary>
        /// Action of reseting execution
        /// </summary>
        protected virtual void OnReset()
        {
        }
    }
}
