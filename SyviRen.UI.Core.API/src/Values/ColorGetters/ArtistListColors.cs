/*
 * Provides the artist list's header, list and loader colours. The brand-specific object is built
 * on the first GetInstance call and returned to every later caller, and the brand is never read
 * again.
 */
using Communication.Galaxie;
using SyviRen.UI.Core.API.Values.ColorGetters.Styles;
using Cyrodor.UI.Core.API.Behavior.Style;
using Cyrodor.UI.Core.API.Graphic;

namespace SyviRen.UI.Core.API.Values.ColorGetters
{
	/// <summary>
	/// Brand colours for the artist list. The instance is cached on first call; DORRINOR uses
	/// SellezoColors and every other brand uses SkColors.
	/// </summary>
	public static class ArtistListColors
	{
		private static IArtistListColors _instance;

		public static IArtistListColors GetInstance()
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

		/// <summary>
		/// The two implementations differ only in HeaderBackground and HeaderTitleText; Background,
		/// ListBackground, ListSeparator and LoadingStyle are the same in both.
		/// </summary>
		private class SkColors : IArtistListColors
		{
			/// <summary>
			/// Background uses the framework's Color.WHITE, while ListBackground uses the app
			/// palette's Colors.WhiteColor; these are two separate members.
			/// </summary>
			public Color Background => Color.WHITE;

			public Color HeaderBackground => Colors.GrayDarker;

			public Color HeaderTitleText => Colors.OrangeColor;

			public Color ListBackground => Colors.WhiteColor;

			public Color ListSeparator => Colors.GrayLightSeparator;

			public LoadingBehaviourStyle LoadingStyle =>
				Karaoke.UI.Core.API.Values.LoadingStyle.GrayLoaderOnTransparentBackground;
		}

		private class SellezoColors : IArtistListColors
		{
			public Color Background => Color.WHITE;

			public Color HeaderBackground => Colors.WhiteColor;

			public Color HeaderTitleText => Colors.WhiteColor;

			public Color ListBackground => Colors.WhiteColor;

			public Color ListSeparator => Colors.GrayLightSeparator;

			public LoadingBehaviourStyle LoadingStyle =>
				Karaoke.UI.Core.API.Values.LoadingStyle.GrayLoaderOnTransparentBackground;
		}
	}
}
