/*
 * Supplies the colors of the player contextual menu: its background, header, lead vocal toggle
 * with track and thumb, save and cancel buttons, separator and song text. GetInstance picks one
 * palette by AppType.Brand on the first call and caches it, so every caller shares that object and
 * later changes to the brand are not seen.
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
	/// PlayerContextualMenuColors.
	/// </summary>
	public static class PlayerContextualMenuColors
	{
		private static IPlayerContextualMenuColors _instance;
		
		/// <summary>
		/// GetInstance.
		/// </summary>
		public static IPlayerContextualMenuColors GetInstance()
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
		
		private class SkColors : IPlayerContextualMenuColors
		{
			public Color Background
			{
				get
				{
					// Both palettes use the same almost transparent background behind the menu;
					// the brand only changes the panels drawn on it.
					return Colors.AlmostTransparentBackground;
				}
			}
			
			public Color BottomButtonsBackground
			{
				get
				{
					return Colors.WhiteColor;
				}
			}
			
			/// <summary>
			/// All save and cancel button backgrounds are transparent in both palettes, so the
			/// press state shows only through text color.
			/// </summary>
			public Color CancelButtonBackgroundNormal
			{
				get
				{
					return Color.TRANSPARENT;
				}
			}
			
			public Color CancelButtonBackgroundPressed
			{
				get
				{
					return Color.TRANSPARENT;
				}
			}
			
			public Color CancelButtonTextNormal
			{
				get
				{
					return Colors.GrayMid;
				}
			}
			
			public Color CancelButtonTextPressed
			{
				get
				{
					return Colors.GrayMidPressedColor;
				}
			}
			
			public Color HeaderBackground
			{
				get
				{
					return Colors.WhiteColor;
				}
			}
			
			public Color HeaderTitleText
			{
				get
				{
					return Colors.GrayMid;
				}
			}
			
			public Color LeadVocalBackground
			{
				get
				{
					return Colors.WhiteDarkerColor;
				}
			}
			
			public Color LeadVocalToggleAttributedText
			{
				get
				{
					// The attributed state of the lead vocal toggle uses the light accent, light
					// red in SELLEZO.
					return Colors.OrangeLightColor;
				}
			}
			
			public Color LeadVocalToggleText
			{
				get
				{
					return Colors.GrayMid;
				}
			}
			
			public Color LeadVocalToggleThumb
			{
				get
				{
					// The Sk thumb uses a dedicated gray; SELLEZO uses a white thumb on a red track.
					return Colors.GrayToggleThumb;
				}
			}
			
			public Color LeadVocalToggleTrack
			{
				get
				{
					// LeadVocalToggleTrack takes the brand accent, orange here and red in SELLEZO,
					// while LeadVocalToggleTrackOff is the same gray in both.
					return Colors.OrangeColor;
				}
			}
			
			public Color LeadVocalToggleTrackOff
			{
				get
				{
					return Colors.GrayToggleTrackOff;
				}
			}
			
			public Color SaveButtonBackgroundNormal
			{
				get
				{
					return Color.TRANSPARENT;
				}
			}
			
			public Color SaveButtonBackgroundPressed
			{
				get
				{
					return Color.TRANSPARENT;
				}
			}
			
			public Color SaveButtonTextNormal
			{
				get
				{
					return Colors.GrayMid;
				}
			}
			
			public Color SaveButtonTextPressed
			{
				get
				{
					// The Sk save text stays mid gray when pressed, unlike the Sk cancel text and
					// the SELLEZO save text, which both switch to a pressed variant.
					return Colors.GrayMid;
				}
			}
			
			public Color SeparatorLine
			{
				get
				{
					// The light separator matches the white Sk panels; SELLEZO uses a dark separator
					// on its dark panels.
					return Colors.GrayLightSeparator;
				}
			}
			
			public Color SongDisplayText
			{
				get
				{
					return Colors.GrayDark;
				}
			}
			
			public Color SubBackground
			{
				get
				{
					return Colors.WhiteDarkerColor;
				}
			}
		}
		
		private class SellezoColors : IPlayerContextualMenuColors
		{
			public Color Background
			{
				get
				{
					return Colors.AlmostTransparentBackground;
				}
			}
			
			public Color BottomButtonsBackground
			{
				get
				{
					// SELLEZO draws the header and bottom buttons on dark gray and the lead vocal
					// and sub panels on black, where Sk uses white and off-white.
					return Colors.GrayDarker;
				}
			}
			
			public Color CancelButtonBackgroundNormal
			{
				get
				{
					return Color.TRANSPARENT;
				}
			}
			
			public Color CancelButtonBackgroundPressed
			{
				get
				{
					return Color.TRANSPARENT;
				}
			}
			
			public Color CancelButtonTextNormal
			{
				get
				{
					return Colors.WhiteColor;
				}
			}
			
			public Color CancelButtonTextPressed
			{
				get
				{
					return Colors.WhitePressedColor;
				}
			}
			
			public Color HeaderBackground
			{
				get
				{
					return Colors.GrayDarker;
				}
			}
			
			public Color HeaderTitleText
			{
				get
				{
					return Colors.WhiteColor;
				}
			}
			
			public Color LeadVocalBackground
			{
				get
				{
					// SELLEZO panels are black or dark gray, so all text in this palette is white or
					// light gray.
					return Colors.Black;
				}
			}
			
			public Color LeadVocalToggleAttributedText
			{
				get
				{
					return Colors.RedLightColor;
				}
			}
			
			/// <summary>
			/// Toggle text, thumb, header title and save and cancel text are white in this palette.
			/// </summary>
			public Color LeadVocalToggleText
			{
				get
				{
					return Colors.WhiteColor;
				}
			}
			
			public Color LeadVocalToggleThumb
			{
				get
				{
					return Colors.WhiteColor;
				}
			}
			
			public Color LeadVocalToggleTrack
			{
				get
				{
					return Colors.RedColor;
				}
			}
			
			public Color LeadVocalToggleTrackOff
			{
				get
				{
					return Colors.GrayToggleTrackOff;
				}
			}
			
			public Color SaveButtonBackgroundNormal
			{
				get
				{
					return Color.TRANSPARENT;
				}
			}
			
			public Color SaveButtonBackgroundPressed
			{
				get
				{
					return Color.TRANSPARENT;
				}
			}
			
			public Color SaveButtonTextNormal
			{
				get
				{
					return Colors.WhiteColor;
				}
			}
			
			public Color SaveButtonTextPressed
			{
				get
				{
					return Colors.WhitePressedColor;
				}
			}
			
			public Color SeparatorLine
			{
				get
				{
					return Colors.GrayDarkSeparator;
				}
			}
			
			public Color SongDisplayText
			{
				get
				{
					// Song display text uses the hint gray here instead of the Sk dark gray.
					return Colors.GrayHintColor;
				}
			}
			
			public Color SubBackground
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
