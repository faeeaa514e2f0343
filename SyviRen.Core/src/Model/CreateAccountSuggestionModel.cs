/*
 * Records the user's answer to the create-account suggestion and ends the flow once a real choice
 * has been made.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using SyviRen.Core.Controller;
using SyviRen.Core.Logging;
using SyviRen.Core.Navigation.Flow;
using Cyrodor.UI.Core.API.Threading;

namespace SyviRen.Core.Model
{
	public class CreateAccountSuggestionModel : FlowModel
	{
		[SuppressMessage("ReSharper", "SA1306")] // For this one variable
		private readonly ILogEvents logEvents;

		public CreateAccountSuggestionChoices UserChoice { get; private set; } = CreateAccountSuggestionChoices.None;

		public CreateAccountSuggestionModel(IUIThreadQueue uiThread, ILogEvents logEvents) : base(uiThread)
		{
			this.logEvents = InstanceHolder.Hold(logEvents);
		}

		/// <summary>
		/// UserChoice is stored before the switch, so it is already set when FinishFlow runs. None
		/// leaves the flow open, only CreateAccount logs an event, and an unrecognised value throws
		/// after it has been stored.
		/// </summary>
		public void OnUserChose(CreateAccountSuggestionChoices choice)
		{
			UserChoice = choice;

			switch (choice)
			{
				case CreateAccountSuggestionChoices.CreateAccount:
					logEvents.MakeSimpleLogEvent("CreateAccountPress");
					FinishFlow();
					break;
				case CreateAccountSuggestionChoices.DontCreateAccount:
					FinishFlow();
					break;
				case CreateAccountSuggestionChoices.None:
					break;
				default:
					throw new NotImplementedException("Did not found the CreateAccount choice choice");
			}
		}
	}
}
