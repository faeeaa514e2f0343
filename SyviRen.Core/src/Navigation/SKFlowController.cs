/*
 * Base for screens driven by a flow. The model's execution task reports the screen's outcome to
 * the transition awaiting it, and a back press cancels the flow. A screen that finished
 * successfully can remove itself from the navigation stack.
 */
using SyviRen.Core.Controller;
using SyviRen.Core.Model;
using Cyrodor.UI.Core.API.View;
using System.Threading.Tasks;

namespace SyviRen.Core.Navigation {
	public abstract class SKFlowController<TModel, TViewHolder> : SKController<TModel, TViewHolder>, ISKFlowController
		where TModel : FlowModel where TViewHolder : class, IViewHolder {
		public bool RemoveFromNavigationOnFinish { get; set; }

		public Task<bool> ExecutionTask => Model.ExecutionTask;

		public void ResetExecution() {
			Model.ResetExecution();
			OnReset();
		}

		public override bool OnBackPressed() {
			Model.CancelFlow();
			return true;
		}

		/// <summary>
		/// Removal waits until the pause transition completes, and needs both the flag and a
		/// successful finish; the controller is disposed right after.
		/// </summary>
		protected override void OnPauseTransitionCompleted() {
			base.OnPauseTransitionCompleted();
			// When the flow is finish
			if (RemoveFromNavigationOnFinish && Model.FinishSuccesfully) {
				OnTransitionRemoveController();
				Dispose();
			}
		}

		protected virtual void OnReset() {
		}

		protected virtual void OnTransitionRemoveController() {
			NavigationController.Controllers.Remove(this);
		}

		protected SKFlowController(TModel model, TViewHolder viewHolder, ControllerConstructorParams constructorParams) : base(model, viewHolder, constructorParams) {
		}

	}
}
