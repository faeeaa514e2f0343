/*
 * Provides the karaoke song cell's colours, split by dark and light theme, for the current brand.
 * GetInstance creates the palette once on first use, SellezoColors when AppType.Brand is DORRINOR
 * and SkColors otherwise, and returns that cached object on every later call.
 */
using Communication.Galaxie;
using Cyrodor.UI.Core.API.Graphic;
using static SyviRen.UI.Core.API.Values.Colors;

namespace SyviRen.UI.Core.API.Values.ColorGetters.Cells
{
	public static class KaraokeSongCellColors
	{
		private static IKaraokeSongCellColors _instance;
		public static IKaraokeSongCellColors GetInstance()
		{
			if(_instance == null){
				if(AppType.Brand == AppBrand.DORRINOR){
					_instance = new SellezoColors();
				}else{
					_instance = new SkColors();
				}
			}
			return _instance; 
		} 
		
		/// <summary>
		/// In this palette each ThemeDark and ThemeLight pair has the same value, so the cell looks
		/// alike in both themes, and the cover border is transparent.
		/// </summary>
		private class SkColors : IKaraokeSongCellColors
		{
			public Color AlbumCoverBackground => ImageLoadingColor;

			public Color AlbumCoverBorder => Color.TRANSPARENT;

			public Color ArtistNameThemeDarkText => GrayMid;

			public Color ArtistNameThemeLightText => GrayMid;

			public Color FeedbackToastBackground => OrangeColor;

			public Color FeedbackToastText => WhiteColor;

			public Color InStyleOfThemeDarkText => WhiteColor;

			public Color InStyleOfThemeLightText => WhiteColor;

			/// <summary>
			/// Selected rows use WhiteDarkerColor and unselected rows WhiteColor, in either theme.
			/// </summary>
			public Color SelectedSongThemeDarkBackground => WhiteDarkerColor;

			public Color SelectedSongThemeLightBackground => WhiteDarkerColor;

			public Color SongNameThemeDarkText => GrayMid;

			public Color SongNameThemeLightText => GrayMid;

			public Color UnselectedSongThemeDarkBackground => WhiteColor;

			public Color UnselectedSongThemeLightBackground => WhiteColor;
		}
		
		/// <summary>
		/// In the dark theme this palette shows white song text on black; in the light theme it
		/// shows GrayDark text on white, with red artist text in both.
		/// </summary>
		private class SellezoColors : IKaraokeSongCellColors
		{
			public Color AlbumCoverBackground => ImageLoadingColor;

			public Color AlbumCoverBorder => WhiteColor;

			public Color ArtistNameThemeDarkText => RedLightColor;

			public Color ArtistNameThemeLightText => RedColor;

			public Color FeedbackToastBackground => RedColor;

			public Color FeedbackToastText => WhiteColor;

			public Color InStyleOfThemeDarkText => WhiteColor;

			public Color InStyleOfThemeLightText => GrayDark;

			/// <summary>
			/// In the dark theme a selected row is GrayDark against black unselected rows; in the
			/// light theme both selected and unselected rows are white.
			/// </summary>
			public Color SelectedSongThemeDarkBackground => GrayDark;

			public Color SelectedSongThemeLightBackground => WhiteColor;

			public Color SongNameThemeDarkText => WhiteColor;

			public Color SongNameThemeLightText => GrayDark;

			public Color UnselectedSongThemeDarkBackground => Black;

			public Color UnselectedSongThemeLightBackground => WhiteColor;
		}
	}
}
