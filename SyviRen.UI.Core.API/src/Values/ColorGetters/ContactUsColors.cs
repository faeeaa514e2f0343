/*
 * Gives the contact form its screen, gradient button, category button, edit field and loader
 * colours. They come from one brand-specific object that GetInstance creates on first use and then
 * reuses, and AppType.Brand is read only at that moment.
 */
using Communication.Galaxie;
using SyviRen.UI.Core.API.Values.ColorGetters.Styles;
using Cyrodor.UI.Core.API.Behavior.Style;
using Cyrodor.UI.Core.API.Graphic;

namespace SyviRen.UI.Core.API.Values.ColorGetters
{
	/// <summary>
	/// Brand colours for the contact form. The instance is cached on first call, with DORRINOR
	/// using SellezoColors and every other brand using SkColors.
	/// </summary>
	public static class ContactUsColors
	{
		private static IContactUsColors _instance;

		public static IContactUsColors GetInstance()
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

		private class SkColors : IContactUsColors
		{
			public Color Background => Colors.WhiteDarkerColor;

			/// <summary>
			/// The two gradient stops here are OrangeColor and OrangeLightColor, while the about
			/// screen's matching variant uses OrangeColor for both.
			/// </summary>
			public Color ButtonGradientA => Colors.OrangeColor;

			public Color ButtonGradientB => Colors.OrangeLightColor;

			public Color CategorySelectButtonNormal => Colors.WhiteColor;

			public Color CategorySelectButtonPressed => Colors.WhitePressedColor;

			/// <summary>
			/// Both variants give the edit field a white fill, so EditTextText must contrast with
			/// white even for the brand with a black screen, which uses Color.BLACK.
			/// </summary>
			public Color EditTextBackground => Color.WHITE;

			public Color EditTextBorder => Colors.GrayLight;

			public Color EditTextText => Colors.OrangeColor;

			public LoadingBehaviourStyle LoadingStyle =>
				Karaoke.UI.Core.API.Values.LoadingStyle.GrayLoaderOnWhiteBackground;
		}

		private class SellezoColors : IContactUsColors
		{
			public Color Background => Colors.Black;

			public Color ButtonGradientA => Color.FromRGB(212, 90, 103);

			public Color ButtonGradientB => Color.FromRGB(206, 43, 132);

			public Color CategorySelectButtonNormal => Colors.WhiteColor;

			public Color CategorySelectButtonPressed => Colors.WhitePressedColor;

			public Color EditTextBackground => Color.WHITE;

			/// <summary>
			/// With a transparent border, the edit field is set apart only by its white fill
			/// against the black background.
			/// </summary>
			public Color EditTextBorder => Color.TRANSPARENT;

			public Color EditTextText => Color.BLACK;

			public LoadingBehaviourStyle LoadingStyle =>
				Karaoke.UI.Core.API.Values.LoadingStyle.WhiteLoaderOnBlackBackground;
		}
	}
}
