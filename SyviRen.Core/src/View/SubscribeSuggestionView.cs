/*
 * Shows the onboarding upgrade page full-screen on a gradient background and turns its commands
 * into a two-way choice raised through UserChose. ResetLayout forwards orientation changes to that
 * page. It needs CreateViewContent to have run first, because that is where the page is created.
 */
using SyviRen.Core.Constants;
using SyviRen.Core.Controller;
using SyviRen.Core.Controller.Login;
using SyviRen.Core.View.Login;
using SyviRen.Core.Values.ColorGetters;
using Cyrodor.UI.Core.API.Utils;
using Cyrodor.UI.Core.API;

namespace SyviRen.Core.View
{
	public class SubscribeSuggestionView : LoadView, ISubscribeSuggestionView
	{
		public event System.Action<SubscribeSuggestionChoices> UserChose = (a) => { };

		private OnboardingElement content;

		protected override void CreateViewContent()
		{
			View.GradientInfo = OnboardingColors.GetInstance().Background4;
			
			content = new OnboardingElement(OnboardingType.Upgrade, Images.Onboarding4, null)
			{
				HeightMode = Cyrodor.UI.Core.API.Property.Interface.SizeMode.MatchParent,
				WidthMode = Cyrodor.UI.Core.API.Property.Interface.SizeMode.MatchParent
			};
			content.UpdatePagerPosition(0, 0);
			// Subscribing here routes every button press on the page through OnCommand.
			content.OnCommand += OnCommand;
			View.AddChild(content);
		}

		public void ResetLayout(DeviceOrientation deviceConfigOrientation)
		{
			// content is set only in CreateViewContent; calling this earlier throws a
			// NullReferenceException.
			content.PageOrientation = deviceConfigOrientation;
		}

		private void OnCommand(OnboardingCommand command)
		{
			switch (command)
			{
				// Upgrade is the only command that means subscribe; Next and Done both count as
				// declining.
				case OnboardingCommand.Upgrade:
					UserChose?.Invoke(SubscribeSuggestionChoices.Subscribe);
					break;
				case OnboardingCommand.Next:
				case OnboardingCommand.Done:
					UserChose?.Invoke(SubscribeSuggestionChoices.DontSubscribe);
					break;
				// Any other command throws instead of being ignored, so a new onboarding command
				// must be mapped here.
				default:
					throw new System.ArgumentOutOfRangeException(nameof(command), command, null);
			}
		}

		protected override Cyrodor.UI.Core.API.Behavior.Style.ILoadingBehaviourStyle LoaderStyle { get; } = SubscribeSuggestionColors.GetInstance().LoadingStyle;
	}
}
