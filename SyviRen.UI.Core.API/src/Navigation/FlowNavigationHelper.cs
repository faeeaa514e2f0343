/*
 * Starts the subscription and login flows from the UI, logging a press event first where one
 * applies. Both public methods build their flow through the navigator's flow factory and pass it
 * to one fire-and-forget starter. That starter sends the user to the tab menu when the flow
 * completes. If the awaited flow throws, it logs the failure and returns to the controller that
 * was on top before the flow began. The injected services are held by an InstanceHolder, which is
 * disposed with this helper.
 */
using System;
using System.Collections.Generic;
using SyviRen.Core.API;
using SyviRen.UI.Core.API.Controller.Login;
using SyviRen.UI.Core.API.Navigation.Flow;
using Cyrodor.UI.Core.API.Logging;
using Cyrodor.UI.Core.API.Service;

namespace SyviRen.UI.Core.API.Navigation
{
	public class FlowNavigationHelper : IFlowNavigationHelper, IDisposable
	{
		private readonly InstanceHolder instanceHolder = new InstanceHolder();
		private readonly IFlowNavigator flowNavigator;
		private readonly ILogEvents logEvents;

		public FlowNavigationHelper(IFlowNavigator flowNavigator, ICommandManager commandManager, ILogEvents logEvents)
		{
			this.flowNavigator = instanceHolder.Hold(flowNavigator);
			this.logEvents = instanceHolder.Hold(logEvents);
			CommandManager = instanceHolder.Hold(commandManager);
		}

		public ICommandManager CommandManager { get; }

		public void Dispose()
		{
			instanceHolder.Dispose();
		}

		public void StartSubscriptionFlowWithLog(string sourceId)
		{
			var source = new LogEventStringItem("Source", sourceId);
			logEvents.MakeSimpleLogEvent("PressSubscribe", new List<ILogEventItem>{source});
			StartFlow(flowNavigator.FlowFactory.CreateFlow<SubscriptionFlow>());
		}

		public void StartLoginFlowWithLog(string sourceId, LoginViewMode mode)
		{
			// Log event
			if(mode == LoginViewMode.CreateAccount){
				var source = new LogEventStringItem("Source", sourceId);
				logEvents.MakeSimpleLogEvent("CreateAccountPress", new List<ILogEventItem>{ source });
			}
			// Fork on login-flow
			var flow = flowNavigator.FlowFactory.CreateFlow<LoginFlow>();
			flow.LoginViewMode = mode;
			// Only account creation asks for a subscription afterwards; the other login modes
			// start the flow without it.
			flow.AskForSubscription = mode == LoginViewMode.CreateAccount;
			StartFlow(flow);
		}

		/// <summary>
		/// async void means callers cannot await this, so failures of the awaited flow task are
		/// caught and handled here instead of reaching them.
		/// </summary>
		private async void StartFlow(IFlow flow)
		{
			// Captured before the flow starts so a failure can go back to it; null when there is
			// no navigation controller, and then nothing is navigated on failure.
			var topController = CommandManager.NavigationController?.TopController;
			var task = flowNavigator.StartFlow(flow);
			try{
				var result = await task;
				// Any result other than Completed leaves navigation wherever the flow left it.
				if(result == FlowResult.Completed){
					CommandManager.NavigateToTabMenu();
				}
			}catch(Exception e){
				Logs.Critical("FlowNavigationHelper: StartFlow<" + flow.GetType().Name + "> failed " + e.Message, "sk_ui");
				if(topController != null){
					// In the worst case scenario go back to last controller
					CommandManager.NavigateBackToController(topController.GetType());
				}
			}
		}
	}
}
