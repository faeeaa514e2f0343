/*
 * Provides the song contextual menu's background, header text and subscribe-area colours for the
 * brand. GetInstance builds SellezoColors for DORRINOR or SkColors otherwise on its first call,
 * and returns that cached instance afterwards.
 */
using Communication.Galaxie;
using Cyrodor.UI.Core.API.Graphic;
using static SyviRen.UI.Core.API.Values.Colors;

namespace SyviRen.UI.Core.API.Values.ColorGetters.Component
{
	public static class SongContextualMenuColors
	{
		private static ISongContextualMenuColors _instance;
		public static ISongContextualMenuColors GetInstance()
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
		
		private class SkColors : ISongContextualMenuColors
		{
			/// <summary>
			/// Keeps WhiteDarkerColor's red, green and blue and sets alpha to 240, so Background
			/// and FullScreenBackground differ only in alpha.
			/// </summary>
			public Color Background => Color.FromRGBA(WhiteDarkerColor.Red, WhiteDarkerColor.Green,WhiteDarkerColor.Blue, 240);

			public Color FullScreenBackground => WhiteDarkerColor;

			public Color HeaderArtistText => OrangeLightColor;

			public Color HeaderBackground => WhiteColor;

			public Color HeaderInTheStyleOfText => GrayMid;

			public Color HeaderSongNameText => GrayMid;

			public Color SubscribeContainerBackground => BlackDark;
		}
		
		private class SellezoColors : ISongContextualMenuColors
		{
			/// <summary>
			/// Same construction from Black: alpha 240 with Black's channels, while
			/// FullScreenBackground uses Black itself.
			/// </summary>
			public Color Background => Color.FromRGBA(Black.Red, Black.Green,Black.Blue, 240);

			public Color FullScreenBackground => Black;

			public Color HeaderArtistText => RedLightColor;

			public Color HeaderBackground => GrayDarker;

			public Color HeaderInTheStyleOfText => GrayBorderColor;

			public Color HeaderSongNameText => WhiteColor;

			public Color SubscribeContainerBackground => Black;
		}
	}
}
