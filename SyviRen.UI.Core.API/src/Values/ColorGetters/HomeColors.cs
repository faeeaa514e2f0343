/*
 * Provides the home screen's background, header text, image placeholder and loader colours from
 * one brand-specific object. The first GetInstance call creates it, and the brand is not read
 * again after that.
 */
using Communication.Galaxie;
using SyviRen.UI.Core.API.Values.ColorGetters.Styles;
using Cyrodor.UI.Core.API.Behavior.Style;
using Cyrodor.UI.Core.API.Graphic;

namespace SyviRen.UI.Core.API.Values.ColorGetters
{
	/// <summary>
	/// Brand colours for the home screen. The instance is cached on first call, with DORRINOR using
	/// SellezoColors and every other brand using SkColors.
	/// </summary>
	public static class HomeColors
	{
		private static IHomeColors _instance;

		public static IHomeColors GetInstance()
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

		private class SkColors : IHomeColors
		{
			public Color Background => Colors.WhiteColor;

			public Color HeaderText => Colors.WhiteColor;

			/// <summary>
			/// ImageLoading is the same ImageLoadingColor in both variants, so only the background,
			/// header text and loader style vary by brand.
			/// </summary>
			public Color ImageLoading => Colors.ImageLoadingColor;

			public LoadingBehaviourStyle LoadingStyle =>
				Karaoke.UI.Core.API.Values.LoadingStyle.GrayLoaderOnWhiteBackground;
		}

		private class SellezoColors : IHomeColors
		{
			public Color Background => Colors.Black;

			public Color HeaderText => Colors.GrayLight;

			public Color ImageLoading => Colors.ImageLoadingColor;

			/// <summary>
			/// The loader style matches this variant's black background.
			/// </summary>
			public LoadingBehaviourStyle LoadingStyle =>
				Karaoke.UI.Core.API.Values.LoadingStyle.WhiteLoaderOnBlackBackground;
		}
	}
}
