using Communication.Galaxie;
using Cyrodor.UI.Core.API.Behavior.Style;
using Cyrodor.UI.Core.API.Graphic;
using Cyrodor.UI.Core.API.Style;
using SyviRen.Core.Settings;
using SyviRen.Core.Values;

namespace SyviRen.Core.Values.ColorGetters.Component
{
	/// <summary>
	/// SongContextualMenuColors.
	/// </summary>
	public static class SongContextualMenuColors
	{
		/// <summary>
		/// Holds the palette picked on the first call, reused afterwards.
		/// </summary>
		private static ISongContextualMenuColors _instance;
		
		/// <summary>
		/// GetInstance.
		/// </summary>
		public static ISongContextualMenuColors GetInstance()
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
		
		private class SkColors : ISongContextualMenuColors
		{
			public Color Background
			{
				get
				{
					// Alpha 240 of 255 gives about 94% opacity. Each brand uses its own base
					// color, light for Sk and black for SELLEZO. A new Color is built on every read.
					return Color.FromRGBA(Colors.WhiteDarkerColor.Red, Colors.WhiteDarkerColor.Green, Colors.WhiteDarkerColor.Blue, 240);
				}
			}
			
			public Color FullScreenBackground
			{
				get
				{
					// The full-screen variant is the same base color fully opaque.
					return Colors.WhiteDarkerColor;
				}
			}
			
			public Color HeaderArtistText
			{
				get
				{
					return Colors.OrangeLightColor;
				}
			}
			
			public Color HeaderBackground
			{
				get
				{
					return Colors.WhiteColor;
				}
			}
			
			public Color HeaderInTheStyleOfText
			{
				get
				{
					return Colors.GrayMid;
				}
			}
			
			public Color HeaderSongNameText
			{
				get
				{
					return Colors.GrayMid;
				}
			}
			
			public Color SubscribeContainerBackground
			{
				get
				{
					// This is a dark container on the light Sk palette; in SELLEZO it matches the
					// black background.
					return Colors.BlackDark;
				}
			}
		}
		
		private class SellezoColors : ISongContextualMenuColors
		{
			public Color Background
			{
				get
				{
					return Color.FromRGBA(Colors.Black.Red, Colors.Black.Green, Colors.Black.Blue, 240);
				}
			}
			
			public Color FullScreenBackground
			{
				get
				{
					return Colors.Black;
				}
			}
			
			public Color HeaderArtistText
			{
				get
				{
					return Colors.RedLightColor;
				}
			}
			
			public Color HeaderBackground
			{
				get
				{
					return Colors.GrayDarker;
				}
			}
			
			public Color HeaderInTheStyleOfText
			{
				get
				{
					return Colors.GrayBorderColor;
				}
			}
			
			public Color HeaderSongNameText
			{
				get
				{
					return Colors.WhiteColor;
				}
			}
			
			public Color SubscribeContainerBackground
			{
				get
				{
					return Colors.Black;
				}
			}
		}
		
		#endregion
	}
}
