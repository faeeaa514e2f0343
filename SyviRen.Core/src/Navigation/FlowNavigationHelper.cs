/*
 * Starts the login and subscription flows, logging an analytics event first, then hands the flow
 * to the flow navigator. StartFlow awaits the flow's result: a completed flow resets the app to
 * the tab menu. An exception is logged, and navigation pops back to whichever controller was on
 * top before the flow began. The three injected dependencies are passed through an instance holder
 * that Dispose later disposes.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using SyviRen.Core.Controller;
using SyviRen.Core.Controller.Login;
using SyviRen.Core.Logging;
using SyviRen.Core.Navigation.Flow;
using Cyrodor.UI.Core.API.Controller;
using Cyrodor.UI.Core.API.Logging;
using Cyrodor.UI.Core.API.Service;

namespace SyviRen.Core.Navigation {

	/// <summary>
	/// Custom navigation helper.
	/// </summary>
	public class FlowNavigationHelper : IFlowNavigationHelper {

		private readonly IFlowNavigator flowNavigator;
		private readonly InstanceHolder instanceHolder = new InstanceHolder();
		private readonly ILogEvents logEvents;

		/// <summary>
		/// Gets the command manager
		/// </summary>
		public ICommandManager CommandManager { get; }

		/// <summary>
		/// Constructor.
		/// </summary>
		public FlowNavigationHelper(IFlowNavigator flowNavigator, ICommandManager commandManager, ILogEvents logEvents) {
			this.flowNavigator = instanceHolder.Hold(flowNavigator);
			this.logEvents = instanceHolder.Hold(logEvents);
			CommandManager = instanceHolder.Hold(commandManager);
		}

		/// <inheritdoc />
		public void Dispose() {
			instanceHolder.Dispose();
		}

		/// <inheritdoc />
		public void StartSubscriptionFlowWithLog(string sourceId) {
			// Log event
			logEvents.MakeSimpleLogEvent("PressSubscribe", new List<ILogEventItem>() { new LogEventStringItem("Source", sourceId) });
			StartFlow(flowNavigator.FlowFactory.CreateFlow<SubscriptionFlow>());
		}

		/// <inheritdoc />
		public void StartLoginFlowWithLog(string sourceId, LoginViewMode mode) {

			if (mode == LoginViewMode.CreateAccount) {
				// Log create account press
				logEvents.MakeSimpleLogEvent("CreateAccountPress", new List<ILogEventItem>() { new LogEventStringItem("Source", sourceId) });
			}
			LoginFlow loginFlow = flowNavigator.FlowFactory.CreateFlow<LoginFlow>();
			loginFlow.LoginViewMode = mode;
			// Only account creation goes on to the subscription offer; a plain login leaves
			// AskForSubscription false.
			loginFlow.AskForSubscription = mode == LoginViewMode.CreateAccount;
			StartFlow(loginFlow);
		}

		private async void StartFlow(IFlow flow) {
			// Captured before the flow starts so that a failure can return to the screen it was
			// launched from. It is null when there is no navigation controller or no top
			// controller.
			IController topController = CommandManager.NavigationController?.TopController;
			Task<FlowResult> task = flowNavigator.StartFlow(flow);
			try {
				FlowResult result = await task;
				// Any result other than Completed leaves navigation wherever the flow left it.
				if (result == FlowResult.Completed) {
					CommandManager.NavigateToTabMenu();
				}
			} catch (Exception e) {
				Logs.Critical("FlowNavigationHelper: StartFlow<" + flow.GetType().Name + "> failed " + e.Message);

				//reset the "current Controller to navigate back to" on the initial one: could be an issue if pushs were made
				if (topController != null) {
					CommandManager.NavigateBackToController(topController.GetType());
				}
			}
		}
	}
}
