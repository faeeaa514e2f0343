/*
 * Supplies the account and settings screen's colours and loader style through one brand-specific
 * object created on the first GetInstance call. That object is kept from then on, so AppType.Brand
 * must already hold its final value before the first call.
 */
using Communication.Galaxie;
using SyviRen.UI.Core.API.Values.ColorGetters.Styles;
using Cyrodor.UI.Core.API.Behavior.Style;
using Cyrodor.UI.Core.API.Graphic;

namespace SyviRen.UI.Core.API.Values.ColorGetters
{
	/// <summary>
	/// Brand colours for the account and settings screen. The instance is cached after the first
	/// call, with DORRINOR mapped to SellezoColors and all other brands to SkColors.
	/// </summary>
	public static class AccountAndSettingsColors
	{
		private static IAccountAndSettingsColors _instance;

		public static IAccountAndSettingsColors GetInstance()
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

		private class SkColors : IAccountAndSettingsColors
		{
			public Color AccountInfoBackground => Colors.GrayDarker;

			public Color AccountInfoLeftText => Colors.OrangeColor;

			public Color AccountInfoRightText => Colors.WhiteDarkerColor;

			public Color SettingsText => Colors.OrangeColor;

			public Color Background => Colors.WhiteDarkerColor;

			/// <summary>
			/// The loader style is read from the fully qualified
			/// Karaoke.UI.Core.API.Values.LoadingStyle type on each access; a gray loader on white
			/// suits this variant's light WhiteDarkerColor background.
			/// </summary>
			public LoadingBehaviourStyle LoadingStyle =>
				Karaoke.UI.Core.API.Values.LoadingStyle.GrayLoaderOnWhiteBackground;
		}

		private class SellezoColors : IAccountAndSettingsColors
		{
			public Color AccountInfoBackground => Colors.Black;

			public Color AccountInfoLeftText => Colors.RedLightColor;

			public Color AccountInfoRightText => Colors.WhiteColor;

			public Color SettingsText => Colors.WhiteColor;

			public Color Background => Colors.GrayDarker;

			/// <summary>
			/// This variant has black and GrayDarker surfaces, so it uses the white-on-black
			/// loader.
			/// </summary>
			public LoadingBehaviourStyle LoadingStyle =>
				Karaoke.UI.Core.API.Values.LoadingStyle.WhiteLoaderOnBlackBackground;
		}
	}
}
