/*
 * Defines the steps a flow can run. Each transition has a guard check, a cancellation policy and a
 * go-back switch. ExecuteTransition returns whether the step succeeded. One variant pushes a
 * controller, or with GoBackEnabled reuses one already on the navigation stack, and awaits its
 * execution task. Another starts a nested flow through the navigator, and a third awaits any
 * supplied task. Each variant runs its optional OnEnter and OnFinish callbacks around the awaited
 * work.
 */
using System;
using System.Threading.Tasks;
using SyviRen.UI.Core.API.Controller.Popup;
using SyviRen.UI.Core.API.Navigation.Flow;
using Cyrodor.UI.Core.API.Controller;

namespace SyviRen.UI.Core.API.Navigation
{
	public abstract class Transition : ITransition
	{
		private readonly TransitionCheck shouldTransitionDelegate;

		public abstract Task<bool> ExecuteTransition(FlowContext context);

		public Transition(TransitionCheck transitionCheck)
		{
			// A null check is replaced by one that returns true, so ShouldTransition never has to
			// handle a missing delegate.
			if (transitionCheck == null)
			{
				transitionCheck = () => true;
			}

			shouldTransitionDelegate = transitionCheck;
		}

		public bool ShouldTransition => shouldTransitionDelegate();
		public CancellationFlow CancellationFlow { get; set; } = CancellationFlow.StopFlow;
		public bool GoBackEnabled { get; set; } = false;
	}

	public class TransitionToController<TController> : Transition where TController : class, ISKFlowController
	{
		/// <summary>
		/// Set after the first execution; the go-back reuse path can only be taken from the second
		/// execution on.
		/// </summary>
		private bool executedOnce = false;

		public delegate void OnEnterFunction(TController controller);
		public delegate void OnFinishFunction(TController controller, bool isFinish);

		public bool RemoveFromNavigationOnFinish { get; set; }

		public OnEnterFunction OnEnter { get; set; }
		public OnFinishFunction OnFinish { get; set; }

		public TransitionToController(TransitionCheck transitionCheck) : base(transitionCheck)
		{
		}

		public async override Task<bool> ExecuteTransition(FlowContext context)
		{
			ICommandManager commandManager = context.Navigator.CommandManager;
			ICyrodorNavigationController navController = commandManager.NavigationController;
			// Special case -> fetch controller inside navigation controller stack if exists
			TController controller = default(TController);
			// Reuse needs go-back enabled, an earlier run of this transition, and a TController
			// already on the stack; otherwise controller stays null and a new one is created
			// below.
			if (GoBackEnabled && executedOnce && commandManager.NavigationController.IsAlreadyInStack<TController>())
			{
				// Pops down to the existing controller unless it is already on top; if the top
				// then is not a TController, the cast gives null and the regular path runs.
				if (navController.TopController.GetType() != typeof(TController))
				{
					navController.PopTo<TController>(true, false);
				}
				controller = navController.TopController as TController;
			}
			executedOnce = true; // Only needed for Go-back special case transition
			// Regular flow
			if (controller == null)
			{
				controller = context.FlowFactory.CreateController<TController>();
				// Copied before OnEnter and the push, so the callback and the navigation stack
				// both see the final setting.
				controller.RemoveFromNavigationOnFinish = RemoveFromNavigationOnFinish;
				OnEnter?.Invoke(controller);
				commandManager.PushUnique(controller);
			}
			else
			{
				// A reused controller gets OnEnter again and then ResetExecution before its
				// ExecutionTask is awaited.
				OnEnter?.Invoke(controller);
				// Special case //
				controller.ResetExecution();
			}

			bool result = await controller.ExecutionTask;
			OnFinish?.Invoke(controller, result);
			// A false result navigates back once, after OnFinish has run, and false is still
			// returned to the flow.
			if (!result)
			{
				commandManager.NavigateBack();
			}
			return result;
		}
	}

	public class TransitionToFlow<TFlow> : Transition where TFlow : class, IFlow
	{
		public delegate void OnEnterFunction(TFlow flow);
		public delegate void OnFinishFunction(TFlow flow, API.Navigation.Flow.FlowResult result);

		public TransitionToFlow(TransitionCheck transitionCheck) : base(transitionCheck)
		{
		}
		
		public OnEnterFunction OnEnter { get; set; }
		public OnFinishFunction OnFinish { get; set; }

		public async override Task<bool> ExecuteTransition(FlowContext context)
		{
			var newFlow = context.FlowFactory.CreateFlow<TFlow>();
			OnEnter?.Invoke(newFlow);
			var result = await context.Navigator.StartFlow(newFlow);
			OnFinish?.Invoke(newFlow, result);
			// Only Completed counts as success; every other FlowResult makes the transition return
			// false.
			return result == API.Navigation.Flow.FlowResult.Completed;
		}
	}

	public class TransitionTask : Transition
	{
		private readonly Func<Task<bool>> function;

		public delegate void OnFinishFunction(bool isFinish);
		
		public TransitionTask(TransitionCheck transitionCheck, Func<Task<bool>> taskFunction) : base(transitionCheck)
		{
			function = taskFunction;
		}

		public Action OnEnter { get; set; }
		public OnFinishFunction OnFinish { get; set; }
		
		public async override Task<bool> ExecuteTransition(FlowContext context)
		{
			OnEnter?.Invoke();
			// The function is called on every execution, so running the same transition again
			// starts new work instead of awaiting an old task.
			var task = function();
			var success = await task;
			OnFinish?.Invoke(success);
			return success;
		}
	}
}
