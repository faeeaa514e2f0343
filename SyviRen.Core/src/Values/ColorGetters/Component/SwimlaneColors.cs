/*
 * Provides the colors of a swimlane: image loading placeholder, title, song and sub text, a
 * view-more label and a toast. GetInstance chooses one palette by AppType.Brand on the first call
 * and caches it in a static field for all later callers.
 */
using Communication.Galaxie;
using Cyrodor.UI.Core.API.Behavior.Style;
using Cyrodor.UI.Core.API.Graphic;
using Cyrodor.UI.Core.API.Style;
using SyviRen.Core.Settings;
using SyviRen.Core.Values;

namespace SyviRen.Core.Values.ColorGetters.Component
{
	/// <summary>
	/// SwimlaneColors.
	/// </summary>
	public static class SwimlaneColors
	{
		private static ISwimlaneColors _instance;
		
		/// <summary>
		/// GetInstance.
		/// </summary>
		public static ISwimlaneColors GetInstance()
		{
			if (_instance == null)
			{
				// Any brand other than SELLEZO gets the Sk palette.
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
		
		#region types
		
		private class SkColors : ISwimlaneColors
		{
			public Color ImageLoading
			{
				get
				{
					// Both palettes share the image loading color and white toast text; the rest
					// follows each brand.
					return Colors.ImageLoadingColor;
				}
			}
			
			public Color SongSubText
			{
				get
				{
					// Song, sub text and view-more text are all mid gray here; SELLEZO sets the
					// song text apart in white.
					return Colors.GrayMid;
				}
			}
			
			public Color SongText
			{
				get
				{
					return Colors.GrayMid;
				}
			}
			
			/// <summary>
			/// Title text uses the light accent and the toast background the full accent: orange
			/// here, red in SELLEZO.
			/// </summary>
			public Color TitleText
			{
				get
				{
					return Colors.OrangeLightColor;
				}
			}
			
			public Color ToastBackground
			{
				get
				{
					return Colors.OrangeColor;
				}
			}
			
			public Color ToastText
			{
				get
				{
					return Colors.WhiteColor;
				}
			}
			
			public Color ViewMoreText
			{
				get
				{
					return Colors.GrayMid;
				}
			}
		}
		
		private class SellezoColors : ISwimlaneColors
		{
			public Color ImageLoading
			{
				get
				{
					return Colors.ImageLoadingColor;
				}
			}
			
			public Color SongSubText
			{
				get
				{
					// SELLEZO sub text and "view more" use the off-white, a step below the white song
					// text.
					return Colors.WhiteDarkerColor;
				}
			}
			
			public Color SongText
			{
				get
				{
					return Colors.WhiteColor;
				}
			}
			
			public Color TitleText
			{
				get
				{
					return Colors.RedLightColor;
				}
			}
			
			public Color ToastBackground
			{
				get
				{
					return Colors.RedColor;
				}
			}
			
			public Color ToastText
			{
				get
				{
					return Colors.WhiteColor;
				}
			}
			
			public Color ViewMoreText
			{
				get
				{
					return Colors.WhiteDarkerColor;
				}
			}
		}
		
		#endregion
	}
}
