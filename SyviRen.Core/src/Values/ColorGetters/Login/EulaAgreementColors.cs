using Communication.Galaxie;
using SyviRen.Core.Settings;
using SyviRen.Core.Values;
using Cyrodor.UI.Core.API.Behavior.Style;
using Cyrodor.UI.Core.API.Graphic;
using Cyrodor.UI.Core.API.Style;

namespace SyviRen.Core.Values.ColorGetters.Login
{
	/// <summary>
	/// Gives the licence agreement screen look for the current brand, fixed after the first call.
	/// </summary>
	public static class EulaAgreementColors
	{
		/// <summary>
		/// Singleton pattern.
		/// </summary>
		private static IEulaAgreementColors _instance;


		/// <summary>
		/// Singleton pattern.
		/// </summary>
		public static IEulaAgreementColors GetInstance()
		{
			// Not locked; a first-call race only builds another instance of the same class.
			if (_instance == null)
			{
				if (AppType.Brand == AppBrand.SELLEZO)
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


		/// <summary>
		/// Default brand colors.
		/// </summary>
		private class SkColors : IEulaAgreementColors
		{
			public ButtonElementStyle AcceptButtonStyle => ButtonStyle.GradientBackgroundButBlackWeight;

			public Color Background => Colors.WhiteDarkerColor;

			public Color EulaAndPrivacyPolicyAgreementText => Colors.GrayMid;

			public ButtonElementStyle EulaButtonStyle => ButtonStyle.ColoredBorder;

			/// <summary>
			/// Must stay paired with Background: a gray loader on a white-based page, whereas Sellezo
			/// uses a white loader on black.
			/// </summary>
			public LoadingBehaviourStyle LoadingStyle => SyviRen.Core.Values.LoadingStyle.GrayLoaderOnWhiteBackground;

			public ButtonElementStyle PrivacyPolicyButtonStyle => ButtonStyle.ColoredBorder;
		}


		/// <summary>
		/// Sellezo brand colors.
		/// </summary>
		private class SellezoColors : IEulaAgreementColors
		{
			public ButtonElementStyle AcceptButtonStyle => ButtonStyle.GradientBackground;

			public Color Background => Colors.Black;

			/// <summary>
			/// White text for Sellezo because its background is black; the default brand uses gray on
			/// light.
			/// </summary>
			public Color EulaAndPrivacyPolicyAgreementText => Colors.WhiteColor;

			public ButtonElementStyle EulaButtonStyle => ButtonStyle.ColoredBorder;

			public LoadingBehaviourStyle LoadingStyle => SyviRen.Core.Values.LoadingStyle.WhiteLoaderOnBlackBackground;

			public ButtonElementStyle PrivacyPolicyButtonStyle => ButtonStyle.ColoredBorder;
		}
	}
}
