/*
 * Runs a paged onboarding sequence. The model's PageList is bound to set up the view's pages, and
 * the model can move the view to a page through OnAdvance. Each page change in the view hides the
 * header's left navigation item on the first page and shows it elsewhere. Button commands go to
 * model commands, and the upgrade button also logs a PressSubscribe event tagged with this page's
 * id.
 */
using System;
using SyviRen.Core.API;
using Communication.ApiModel;
using SyviRen.UI.Core.API.Model;
using SyviRen.UI.Core.Implementation;
using SyviRen.UI.Core.Resources;
using Cyrodor.UI.Core.API.Property.Interface;
using System.Collections.Generic;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.Utils;

namespace SyviRen.UI.Core.API.Controller.Login
{
    public class OnboardingController : SKFlowController<OnboardingModel, IOnboardingView>
    {
        private readonly ILogEvents logEvents;

        public OnboardingController(OnboardingModel model, IOnboardingView viewHolder, ControllerConstructorParams constructorParams,
            ILogEvents logEvents) : base(model, viewHolder, constructorParams)
        {
            PageID = "Page_Onboarding";
            this.logEvents = InstanceHolder.Hold(logEvents);
        }

        public override bool OnBackPressed()
        {
            // Back steps one page, e.g. from index 2 to 1; on page 0 nothing moves, and true is
            // returned in both cases.
            if (ViewHolder.PageIndex > 0)
            {
                ViewHolder.SetPageIndex(ViewHolder.PageIndex - 1);
            }
            return true;
        }

        protected override void DoBinding(Binding bindingView)
        {
            base.DoBinding(bindingView);
            bindingView.Bind(nameof(Model.PageList), () => ViewHolder.InitOnboarding(Model.PageList));
        }

        protected override void OnCreateHeaderComponents()
        {
            // Sets the left item's visibility from the current page before any page-change event
            // arrives; this assumes the header has a LeftNavigationItem.
            OnViewPageChanged(ViewHolder.PageIndex);
        }

        protected override void SetupView()
        {
            base.SetupView();

            Model.OnAdvance += OnAdvance;
            ViewHolder.OnCommand += OnButtonClick;
            ViewHolder.OnPageChanged += OnViewPageChanged;
        }

        private void OnAdvance(int index)
        {
            ViewHolder.SetPageIndex(index, false);
        }

        private void OnButtonClick(OnboardingCommand command)
        {
            switch (command)
            {
                case OnboardingCommand.Next:
                    // Next is accepted without action so that it does not reach the default branch
                    // and throw.
                    break;
                case OnboardingCommand.Register:
                    Model.ContinueToProductRegistration();
                    break;
                case OnboardingCommand.Upgrade:
                    // The event's Source is this page's PageID, "Page_Onboarding".
                    var logItem = new LogEventStringItem("Source", PageID);
                    logEvents.MakeSimpleLogEvent("PressSubscribe", new List<ILogEventItem>() { logItem });
                    Model.ContinueToSubscriptionPage();
                    break;
                case OnboardingCommand.Done:
                    Model.OnBoardingCompleted();
                    break;
                default:
                    // Any command outside the four handled values throws.
                    throw new ArgumentOutOfRangeException(nameof(command), command, null);
            }
        }

        private void OnViewPageChanged(int pageIndex)
        {
            HeaderComponents.LeftNavigationItem.Visibility = (pageIndex == 0) ? Visibility.Invisible : Visibility.Visible;
        }
    }
}
