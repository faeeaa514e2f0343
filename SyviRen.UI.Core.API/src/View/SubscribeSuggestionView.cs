/*
 * Shows a single onboarding page of the Upgrade type over the fourth onboarding gradient. It turns
 * the page's commands into a subscribe or don't-subscribe choice, raised through UserChose.
 * CreateViewContent must run before ResetLayout, which writes to the content element that
 * CreateViewContent builds.
 */
using System;
using SyviRen.UI.Core.API.Controller;
using SyviRen.UI.Core.API.Controller.Login;
using SyviRen.UI.Core.API.Values;
using SyviRen.UI.Core.API.Values.ColorGetters;
using SyviRen.UI.Core.API.View.Login;
using Cyrodor.UI.Core.API;
using Cyrodor.UI.Core.API.Behavior.Style;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Container;
using Cyrodor.UI.Core.API.Utils;

namespace SyviRen.UI.Core.API.View
{
    public class SubscribeSuggestionView : LoadView, ISubscribeSuggestionView
    {
        private OnboardingElement content;

        /// <summary>
        /// Initialised to a no-op, so raising it works even with no subscribers.
        /// </summary>
        public event Action<SubscribeSuggestionChoices> UserChose = _ => { };
        protected override ILoadingBehaviourStyle LoaderStyle { get; } = SubscribeSuggestionColors.GetInstance().LoadingStyle;

        public void ResetLayout(DeviceOrientation deviceConfigOrientation)
        {
            // Throws NullReferenceException if called before CreateViewContent, since content is
            // only set there.
            content.PageOrientation = deviceConfigOrientation;
        }

        protected override void CreateViewContent()
        {
            View.GradientInfo = OnboardingColors.GetInstance().Background4;

            content = new OnboardingElement(OnboardingType.Upgrade, Images.Onboarding4, null)
            {
                HeightMode = SizeMode.MatchParent,
                WidthMode = SizeMode.MatchParent,
            };

            content.UpdatePagerPosition(0, 0);
            content.OnCommand += OnCommand;

            View.AddChild(content);
        }

        private void OnCommand(OnboardingCommand command)
        {
            // Upgrade means subscribe, and both Next and Done count as declining. Any other
            // command throws ArgumentOutOfRangeException, so a new OnboardingCommand value that
            // can reach this page must be added here.
            switch (command)
            {
                case OnboardingCommand.Upgrade:
                    UserChose?.Invoke(SubscribeSuggestionChoices.Subscribe);
                    break;
                case OnboardingCommand.Next:
                case OnboardingCommand.Done:
                    UserChose?.Invoke(SubscribeSuggestionChoices.DontSubscribe);
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(command), command, null);
            }
        }
    }
}
