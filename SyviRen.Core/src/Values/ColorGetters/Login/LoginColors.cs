using Communication.Galaxie;
using SyviRen.Core.Settings;
using SyviRen.Core.Values;
using Cyrodor.UI.Core.API.Behavior.Style;
using Cyrodor.UI.Core.API.Graphic;
using Cyrodor.UI.Core.API.Style;

namespace SyviRen.Core.Values.ColorGetters.Login
{
	/// <summary>
	/// Gives the login and sign-up screen styles for the current brand, cached after the first
	/// call.
	/// </summary>
	public static class LoginColors
	{
		/// <summary>
		/// Singleton pattern.
		/// </summary>
		private static ILoginColors _instance;


		/// <summary>
		/// Singleton pattern.
		/// </summary>
		public static ILoginColors GetInstance()
		{
			// Lazy creation without a lock; a race only repeats construction with identical
			// results.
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
		private class SkColors : ILoginColors
		{
			/// <summary>
			/// The default brand uses the semi-bold border variant for the secondary buttons, and
			/// Sellezo uses plain ColoredBorder.
			/// </summary>
			public ButtonElementStyle AlreadyAMemberButtonStyle => ButtonStyle.ColoredBorderButSemiBoldWeight;

			public Color Background => Colors.WhiteDarkerColor;

			/// <summary>
			/// All three input fields share one style in both brands, so changing LoginInput
			/// changes every login field together.
			/// </summary>
			public EditTextElementStyle ConfirmPasswordEditTextStyle => EditTextStyle.LoginInput;

			public ButtonElementStyle CreateAccountButtonStyle => ButtonStyle.GradientBackgroundButBlackWeight;

			public EditTextElementStyle EmailEditTextStyle => EditTextStyle.LoginInput;

			public Color FacebookText => Colors.WhiteColor;

			public LoadingBehaviourStyle LoadingStyle => SyviRen.Core.Values.LoadingStyle.GrayLoaderOnWhiteBackground;

			public Color OrText => Colors.GrayMid;

			public EditTextElementStyle PasswordEditTextStyle => EditTextStyle.LoginInput;

            public Color LegalTextColor => Colors.GrayDarker;

            public ButtonElementStyle ForgotPasswordButtonStyle => ButtonStyle.ColoredBorderButSemiBoldWeight;
		}


		/// <summary>
		/// Sellezo brand colors.
		/// </summary>
		private class SellezoColors : ILoginColors
		{
			public ButtonElementStyle AlreadyAMemberButtonStyle => ButtonStyle.ColoredBorder;

			public Color Background => Colors.Black;

			public EditTextElementStyle ConfirmPasswordEditTextStyle => EditTextStyle.LoginInput;

			public ButtonElementStyle CreateAccountButtonStyle => ButtonStyle.GradientBackground;

			public EditTextElementStyle EmailEditTextStyle => EditTextStyle.LoginInput;

			public Color FacebookText => Colors.WhiteColor;

			/// <summary>
			/// The loader style must match the background; the white loader here is paired with the
			/// black Sellezo screen.
			/// </summary>
			public LoadingBehaviourStyle LoadingStyle => SyviRen.Core.Values.LoadingStyle.WhiteLoaderOnBlackBackground;

			public Color OrText => Colors.WhiteColor;

			public EditTextElementStyle PasswordEditTextStyle => EditTextStyle.LoginInput;

            /// <summary>
            /// Legal text is white on the black Sellezo background, and GrayDarker on the light
            /// background of the default brand.
            /// </summary>
            public Color LegalTextColor => Colors.WhiteColor;

            public ButtonElementStyle ForgotPasswordButtonStyle => ButtonStyle.ColoredBorder;
        }
	}
}
