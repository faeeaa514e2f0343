using Cyrodor.UI.Core.API.Controller;
using System.Threading.Tasks;

namespace SyviRen.Core.Navigation {
	/// <summary>
	/// The transition that allow to transit to a controller from any where
	/// </summary>
	/// <typeparam name="TController"></typeparam>
	public class TransitionToController<TController> : Transition where TController : class, ISKFlowController {
		/// <summary>
		/// The first run of a transition never reuses an existing screen, even when one of the same
		/// type is already on the stack.
		/// </summary>
		private bool executedOnce = false;
		public TransitionToController(TransitionCheck transitionCheck) : base(transitionCheck) {
		}

		public bool RemoveFromNavigationOnFinish { get; set; }

		public OnEnterFunction OnEnter { get; set; }

		public OnFinishFunction OnFinish { get; set; }

		public override async Task<bool> ExecuteTransition(FlowContext context) {

			ICommandManager commandManager = context.Navigator.CommandManager;
			ICyrodorNavigationController navController = commandManager.NavigationController;
			// if the controller is already in the stack and if goback is enabled (because the parameters have been tested before if the transition was possible)
			TController controller = default;
			// A screen is reused only when GoBackEnabled is set, the transition has already run
			// once, and a controller of this type is on the stack.
			if (GoBackEnabled && executedOnce && commandManager.NavigationController.IsAlreadyInStack<TController>()) {
				// But if the controller is not on top
				// Activate it --> usually the case for a recovery process launched from a TabMenuController
				if (navController.TopController.GetType() != typeof(TController)) {
					// An exact type match is used, so a subclass on top still triggers PopTo.
					navController.PopTo<TController>(true);
				}

				// Stays null if the top controller is not a TController after the pop, in which
				// case a new one is created below.
				controller = navController.TopController as TController;
			}
			executedOnce = true;
			// If the controller is still not in the stack we create a new one
			if (controller == null) {
				controller = context.FlowFactory.CreateController<TController>();
				controller.RemoveFromNavigationOnFinish = RemoveFromNavigationOnFinish;
				// OnEnter runs before the push, so it can configure the new controller before it
				// is shown.
				OnEnter?.Invoke(controller);
				commandManager.PushUnique(controller);
			} else { // Otherwise we reset the state of the controller and send the event
				OnEnter?.Invoke(controller);
				// A reused screen gets OnEnter first and then a reset, so its execution task is
				// new before it is awaited.
				controller.ResetExecution();
			}

			bool result = await controller.ExecutionTask;
			OnFinish?.Invoke(controller, result);
			if (!result) {
				// A false result pops one screen before the result is returned.
				commandManager.NavigateBack();
			}
			return result;
		}


		public delegate void OnEnterFunction(TController controller);

		public delegate void OnFinishFunction(TController controller, bool isFinish);
	}
}
