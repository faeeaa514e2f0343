/*
 * Records the user's answer to a create-account suggestion inside a flow. Either real choice
 * finishes the flow, and only CreateAccount also logs an event.
 */
using System;
using SyviRen.Core.API;
using SyviRen.UI.Core.API.Controller;
using SyviRen.UI.Core.Implementation.Model;
using Cyrodor.UI.Core.API.Threading;

namespace SyviRen.UI.Core.API.Model
{
    public class CreateAccountSuggestionModel : FlowModel
    {
        private readonly ILogEvents logEvents;

        public CreateAccountSuggestionModel(IUIThreadQueue uiThread, ILogEvents logEvents) : base(uiThread)
        {
            this.logEvents = InstanceHolder.Hold(logEvents);
        }

        public CreateAccountSuggestionChoices UserChoice { get; private set; } = CreateAccountSuggestionChoices.None;

        public void OnUserChose(CreateAccountSuggestionChoices choice)
        {
            // The choice is stored before the switch, so even an unrecognized value remains in
            // UserChoice when the method throws.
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

                // None leaves the flow open.
                case CreateAccountSuggestionChoices.None:
                    break;

                default:
                    throw new NotImplementedException("Did not found the CreateAccount choice choice");
            }
        }
    }
}
