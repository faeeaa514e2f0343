/*
 * Records the user's answer to a subscription suggestion and ends the flow for either real choice.
 * Pressing Subscribe also logs an event first. Choosing None keeps the flow open, and an unknown
 * value throws. The last choice stays readable through UserChoice afterwards.
 */
using Communication.Galaxie;
using Communication.Galaxie.Model;
using SyviRen.Core.Accounts;
using SyviRen.Core.Controller;
using SyviRen.Core.Logging;
using SyviRen.Core.Navigation;
using Cyrodor.UI.Core.API;
using Cyrodor.UI.Core.API.Threading;
using System;
using System.Collections.Concurrent;

namespace SyviRen.Core.Model
{
    public class SubscribeSuggestionModel : FlowModel
    {
        private readonly ILogEvents logEvents;
        /// <summary>
        /// Starts as None and is stored before the switch runs, so it holds even a value that then
        /// throws.
        /// </summary>
        public SubscribeSuggestionChoices UserChoice { get; private set; } = SubscribeSuggestionChoices.None;

        public SubscribeSuggestionModel(IUIThreadQueue uiThread, ILogEvents logEvents) : base(uiThread)
        {
            this.logEvents = InstanceHolder.Hold(logEvents);
        }

        /// <summary>
        /// The event is logged before FinishFlow, so the log happens before the flow ends.
        /// </summary>
        public void OnUserChose(SubscribeSuggestionChoices choice)
        {
            this.UserChoice = choice;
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
