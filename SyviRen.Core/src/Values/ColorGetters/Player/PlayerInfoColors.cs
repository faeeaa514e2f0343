/*
 * Supplies the text and background colours of the player's info panel for the current brand.
 * GetInstance chooses SellezoColors or SkColors from AppType.Brand on its first call and caches it
 * in _instance, so each later call returns the same object. Both sets keep a white background.
 * They differ in the author colour and in the single gray used for all the other text.
 */
using Communication.Galaxie;
using SyviRen.Core.Settings;

namespace SyviRen.Core.Values.ColorGetters.Player
{
	public static class PlayerInfoColors
	{
		/// <summary>
		/// Singleton pattern.
		/// </summary>
		private static IPlayerInfoColors _instance;


		/// <summary>
		/// Singleton pattern.
		/// </summary>
		public static IPlayerInfoColors GetInstance()
		{
			// Once set, _instance is not reassigned, so the brand seen on the first call decides
			// the colour set for the rest of the run.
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
		private class SkColors : IPlayerInfoColors
		{
			/// <summary>
			/// The author line uses an orange accent, while every other text property in this set
			/// uses GrayMid. A change to that gray should be applied to all of them to keep them
			/// uniform.
			/// </summary>
			public Cyrodor.UI.Core.API.Graphic.Color AuthorText => Colors.OrangeLightColor;

			public Cyrodor.UI.Core.API.Graphic.Color Background => Colors.WhiteColor;

			public Cyrodor.UI.Core.API.Graphic.Color DurationLabelText => Colors.GrayMid;

			public Cyrodor.UI.Core.API.Graphic.Color DurationText => Colors.GrayMid;

			public Cyrodor.UI.Core.API.Graphic.Color GenreLabelText => Colors.GrayMid;

			public Cyrodor.UI.Core.API.Graphic.Color GenreText => Colors.GrayMid;

			public Cyrodor.UI.Core.API.Graphic.Color InTheStyleOfText => Colors.GrayMid;

			public Cyrodor.UI.Core.API.Graphic.Color KeyLabelText => Colors.GrayMid;

			public Cyrodor.UI.Core.API.Graphic.Color KeyText => Colors.GrayMid;

			public Cyrodor.UI.Core.API.Graphic.Color TitleText => Colors.GrayMid;

			public Cyrodor.UI.Core.API.Graphic.Color YearLabelText => Colors.GrayMid;

			public Cyrodor.UI.Core.API.Graphic.Color YearText => Colors.GrayMid;
		}


		/// <summary>
		/// Sellezo brand colors.
		/// </summary>
		private class SellezoColors : IPlayerInfoColors
		{
			/// <summary>
			/// Sellezo uses its pink accent for the author line and GrayDark for every other text on
			/// the same white background.
			/// </summary>
			public Cyrodor.UI.Core.API.Graphic.Color AuthorText => Colors.PinkLightPressedColor;

			public Cyrodor.UI.Core.API.Graphic.Color Background => Colors.WhiteColor;

			/// <summary>
			/// Each label and value pair, such as DurationLabelText and DurationText, shares one
			/// colour (GrayDark) in this set.
			/// </summary>
			public Cyrodor.UI.Core.API.Graphic.Color DurationLabelText => Colors.GrayDark;

			public Cyrodor.UI.Core.API.Graphic.Color DurationText => Colors.GrayDark;

			public Cyrodor.UI.Core.API.Graphic.Color GenreLabelText => Colors.GrayDark;

			public Cyrodor.UI.Core.API.Graphic.Color GenreText => Colors.GrayDark;

			public Cyrodor.UI.Core.API.Graphic.Color InTheStyleOfText => Colors.GrayDark;

			public Cyrodor.UI.Core.API.Graphic.Color KeyLabelText => Colors.GrayDark;

			public Cyrodor.UI.Core.API.Graphic.Color KeyText => Colors.GrayDark;

			public Cyrodor.UI.Core.API.Graphic.Color TitleText => Colors.GrayDark;

			public Cyrodor.UI.Core.API.Graphic.Color YearLabelText => Colors.GrayDark;

			public Cyrodor.UI.Core.API.Graphic.Color YearText => Colors.GrayDark;
		}
	}
}
