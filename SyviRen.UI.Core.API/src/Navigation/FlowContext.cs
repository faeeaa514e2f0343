/*
 * Holds a flow together with the navigator that runs it; the flow factory is read from the
 * navigator once, when the context is built.
 */
using SyviRen.UI.Core.API.Navigation.Flow;
using Cyrodor.UI.Core.API.Service;

namespace SyviRen.UI.Core.API.Navigation
{
	public class FlowContext
	{
		public FlowContext(IFlow flow, IFlowNavigator navigator)
		{
			Flow = flow;
			Navigator = navigator;
			FlowFactory = navigator.FlowFactory;
		}

		public IFlow Flow { get; }

		public IFlowFactory FlowFactory { get; }

		public IFlowNavigator Navigator { get; }
	}
}
