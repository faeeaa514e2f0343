/*
 * Supplies colours, a create-account button style and a loader style for the account suggestion
 * prompt, through a brand-specific object built on the first GetInstance call and shared
 * afterwards. The button's look comes from a ButtonStyle preset rather than from colour values
 * here, so its colours are set wherever those presets are defined.
 */
using Communication.Galaxie;
using SyviRen.UI.Core.API.Values.ColorGetters.Styles;
using Cyrodor.UI.Core.API.Behavior.Style;
using Cyrodor.UI.Core.API.Graphic;
using Cyrodor.UI.Core.API.Style;

namespace SyviRen.UI.Core.API.Values.ColorGetters
{
	/// <summary>
	/// Brand colours and button style for the prompt that suggests creating an account. The
	/// instance is cached once, with DORRINOR using SellezoColors and every other brand using SkColors.
	/// </summary>
	public static class CreateAccountSuggestionColors
	{
		private static ICreateAccountSuggestionColors _instance;

		public static ICreateAccountSuggestionColors GetInstance()
		{
			if (_instance == null)
			{
				if (AppType.Brand == AppBrand.DORRINOR)
				{
					_instance = new SellezoColors();
				}
				else
				{
					_instance = new SkColors();
				}
			}

			return _instance;
		}

		private class SkColors : ICreateAccountSuggestionColors
		{
			public Color Background => Colors.WhiteDarkerColor;

			/// <summary>
			/// Both variants use a gradient preset: this one picks
			/// GradientBackgroundButBlackWeight, and the other picks GradientBackground.
			/// </summary>
			public ButtonElementStyle CreateAccountButtonStyle => ButtonStyle.GradientBackgroundButBlackWeight;

			public LoadingBehaviourStyle LoadingStyle =>
				Karaoke.UI.Core.API.Values.LoadingStyle.GrayLoaderOnWhiteBackground;

			public Color Message => Colors.GrayMid;

			/// <summary>
			/// In this variant the decline text uses the same GrayMid as the message; the other
			/// variant uses GrayLight for it.
			/// </summary>
			public Color RefuseText => Colors.GrayMid;

			public Color Title => Colors.OrangeColor;
		}

		private class SellezoColors : ICreateAccountSuggestionColors
		{
			public Color Background => Colors.Black;

			public ButtonElementStyle CreateAccountButtonStyle => ButtonStyle.GradientBackground;

			public LoadingBehaviourStyle LoadingStyle =>
				Karaoke.UI.Core.API.Values.LoadingStyle.WhiteLoaderOnBlackBackground;

			public Color Message => Colors.WhiteColor;

			public Color RefuseText => Colors.GrayLight;

			public Color Title => Colors.RedColor;
		}
	}
}
