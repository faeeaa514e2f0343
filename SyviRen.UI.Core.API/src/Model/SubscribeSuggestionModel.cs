/*
 * Records the user's answer to the subscription suggestion. Subscribe logs a "SubscribePress"
 * event and finishes the flow, DontSubscribe finishes it without logging, None keeps the flow
 * open, and any other value throws.
 */
using SyviRen.Core.API;
using SyviRen.UI.Core.API.Controller;
using SyviRen.UI.Core.Implementation.Model;
using Cyrodor.UI.Core.API.Threading;
using System;

namespace SyviRen.UI.Core.API.Model
{
	public class SubscribeSuggestionModel : FlowModel
	{
		private readonly ILogEvents logEvents;

		public SubscribeSuggestionModel(IUIThreadQueue uiThread, ILogEvents logEvents)
			: base(uiThread)
		{
			this.logEvents = InstanceHolder.Hold(logEvents);
		}

		public SubscribeSuggestionChoices UserChoice { get; private set; } = SubscribeSuggestionChoices.None;

		public void OnUserChose(SubscribeSuggestionChoices choice)
		{
			// The choice is stored before the switch, so UserChoice also holds values that then
			// throw.
			UserChoice = choice;

			switch (choice)
			{
				case SubscribeSuggestionChoices.Subscribe:
					logEvents.MakeSimpleLogEvent("SubscribePress");
					FinishFlow();
					break;
				case SubscribeSuggestionChoices.DontSubscribe:
					FinishFlow();
					break;
				case SubscribeSuggestionChoices.None:
					break;
				default:
					throw new NotImplementedException("Did not found the subscribe choice choice");
			}
		}
	}
}
