using SyviRen.Core.Navigation.Flow;

namespace SyviRen.Core.Navigation {

	/// <summary>
	/// Custom Flow context.
	/// </summary>
	public class FlowContext {

		/// <summary>
		/// Gets the flow.
		/// </summary>
		public IFlow Flow { get; }

		/// <summary>
		/// Gets the flow factory.
		/// </summary>
		public IFlowFactory FlowFactory { get; }

		/// <summary>
		/// Gets the navigator.
		/// </summary>
		public IFlowNavigator Navigator { get; }

		/// <summary>
		/// Constructor.
		/// </summary>
		public FlowContext(IFlow flow, IFlowNavigator navigator) {
			// Flow and navigator are stored without checks; a null navigator throws on the next
			// line.
			Flow = flow;
			Navigator = navigator;
			// Copied from the navigator so transitions can create controllers without reaching
			// through it.
			FlowFactory = navigator.FlowFactory;
		}
	}
}
