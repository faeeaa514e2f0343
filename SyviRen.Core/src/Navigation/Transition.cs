/*
 * Base transition holding an optional guard. A null guard is replaced by one that always returns
 * true, so ShouldTransition is true unless a check is supplied.
 */
using SyviRen.Core.Navigation.Flow;
using Cyrodor.UI.Core.API.Controller;
using System.Threading.Tasks;


namespace SyviRen.Core.Navigation {
	public abstract class Transition : ITransition {
		private readonly TransitionCheck shouldTransitionDelegate;

		public abstract Task<bool> ExecuteTransition(FlowContext context);

		public CancellationFlow CancellationFlow { get; set; } = CancellationFlow.StopFlow;

		public bool GoBackEnabled { get; set; } = false;

		public bool ShouldTransition => shouldTransitionDelegate();

		public Transition(TransitionCheck transitionCheck) {
			if (transitionCheck == null) {
				transitionCheck = () => true;
			}
			shouldTransitionDelegate = transitionCheck;
		}
	}
}
