using Communication.Galaxie;
using SyviRen.Core.Settings;
using SyviRen.Core.Values;
using Cyrodor.UI.Core.API.Behavior.Style;
using Cyrodor.UI.Core.API.Graphic;
using Cyrodor.UI.Core.API.Style;

namespace SyviRen.Core.Values.ColorGetters.Login
{
	/// <summary>
	/// Gives the communication consent screen look for the current brand, chosen once on first
	/// call.
	/// </summary>
	public static class CommunicationAgreementColors
	{
		/// <summary>
		/// Singleton pattern.
		/// </summary>
		private static ICommunicationAgreementColors _instance;


		/// <summary>
		/// Singleton pattern.
		/// </summary>
		public static ICommunicationAgreementColors GetInstance()
		{
			// Lazy creation without a lock; duplicates from a race are equivalent.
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
		private class SkColors : ICommunicationAgreementColors
		{
			public Color Background => Colors.WhiteDarkerColor;

			public ButtonElementStyle ContactUsButtonStyle => ButtonStyle.ColoredBorder;

			public ButtonElementStyle ContinueButtonStyle => ButtonStyle.GradientBackgroundButBlackWeight;

			/// <summary>
			/// The loader style is paired with the background: a gray loader on the light screen
			/// here and a white loader on the black Sellezo screen.
			/// </summary>
			public LoadingBehaviourStyle LoadingStyle => SyviRen.Core.Values.LoadingStyle.GrayLoaderOnWhiteBackground;

			public Color SpecialOffersConsentText => Colors.GrayMid;
		}


		/// <summary>
		/// Sellezo brand colors.
		/// </summary>
		private class SellezoColors : ICommunicationAgreementColors
		{
			public Color Background => Colors.Black;

			public ButtonElementStyle ContactUsButtonStyle => ButtonStyle.ColoredBorder;

			public ButtonElementStyle ContinueButtonStyle => ButtonStyle.GradientBackground;

			public LoadingBehaviourStyle LoadingStyle => SyviRen.Core.Values.LoadingStyle.WhiteLoaderOnBlackBackground;

			/// <summary>
			/// Light gray text so it stays readable on the black Sellezo background.
			/// </summary>
			public Color SpecialOffersConsentText => Colors.GrayLight;
		}
	}
}
