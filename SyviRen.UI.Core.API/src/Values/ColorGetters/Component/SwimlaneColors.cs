/*
 * Supplies swimlane colours for titles, song text, image placeholders and toasts. The palette is
 * chosen once in GetInstance, SellezoColors for DORRINOR and SkColors otherwise, and returned
 * unchanged after that.
 */
using Communication.Galaxie;
using Cyrodor.UI.Core.API.Graphic;
using static SyviRen.UI.Core.API.Values.Colors;

namespace SyviRen.UI.Core.API.Values.ColorGetters.Component
{
	public static class SwimlaneColors
	{
		private static ISwimlaneColors _instance;
		public static ISwimlaneColors GetInstance()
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
		
		private class SkColors : ISwimlaneColors
		{
			/// <summary>
			/// Both palettes share the image placeholder colour and white toast text; they differ
			/// in text and accent colours.
			/// </summary>
			public Color ImageLoading => ImageLoadingColor;

			public Color SongSubText => GrayMid;

			public Color SongText => GrayMid;

			public Color TitleText => OrangeLightColor;

			public Color ToastBackground => OrangeColor;

			public Color ToastText => WhiteColor;

			public Color ViewMoreText => GrayMid;
		}

		private class SellezoColors : ISwimlaneColors
		{
			public Color ImageLoading => ImageLoadingColor;

			/// <summary>
			/// Secondary text and "view more" use WhiteDarkerColor here, a step off the WhiteColor
			/// of the song text.
			/// </summary>
			public Color SongSubText => WhiteDarkerColor;

			public Color SongText => WhiteColor;

			public Color TitleText => RedLightColor;

			public Color ToastBackground => RedColor;

			public Color ToastText => WhiteColor;

			public Color ViewMoreText => WhiteDarkerColor;
		}
	}
}
