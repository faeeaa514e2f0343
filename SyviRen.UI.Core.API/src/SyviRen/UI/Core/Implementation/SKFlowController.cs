/*
 * Abstract base for controllers that run a flow held in a `FlowModel`. The Back button cancels the
 * flow, and the model's execution task is exposed to callers. When `RemoveFromNavigationOnFinish`
 * is set and the flow finished successfully, the controller removes itself from navigation and
 * disposes itself once its pause transition completes.
 */
using SyviRen.UI.Core.Implementation.Model;
using Cyrodor.UI.Core.API.View;
using System.Threading.Tasks;

namespace SyviRen.UI.Core.Implementation
{
    public abstract class SKFlowController<TModel, TViewHolder> : SKController<TModel, TViewHolder>, SyviRen.UI.Core.API.ISKFlowController
        where TModel : FlowModel where TViewHolder : class, IViewHolder

    {
        public override bool OnBackPressed()
        {
            Model.CancelFlow();
            // Back is always consumed after cancelling the flow.
            return true;
        }

        public bool RemoveFromNavigationOnFinish { get; set; }
        public Task<bool> ExecutionTask { get => Model.ExecutionTask; }
        public void ResetExecution()
        {
            // The model is reset before the `OnReset` hook, so subclasses see the fresh state.
            Model.ResetExecution();
            OnReset();
        }

        protected override void OnPauseTransitionCompleted()
        {
            base.OnPauseTransitionCompleted();

            // Removal needs both the flag and a successful finish, so a cancelled flow stays in
            // navigation.
            if (RemoveFromNavigationOnFinish && Model.FinishSuccesfully)
            {
                OnTransitionRemoveController();
                Dispose();
            }
        }

        protected virtual void OnReset() { }
        protected virtual void OnTransitionRemoveController()
        {
            NavigationController.Controllers.Remove(this);
        }

        protected SKFlowController(TModel model, TViewHolder viewHolder, ControllerConstructorParams constructorParams) :
            base(model, viewHolder, constructorParams)
        {
        }
    }
}
