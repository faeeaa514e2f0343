/*
 * Supplies every colour of the player's contextual menu: the overlay, the header, the lead-vocal
 * toggle, and the cancel and save buttons. GetInstance picks the palette on its first call from
 * AppType.Brand, SellezoColors for DORRINOR and SkColors for any other brand. It keeps that
 * instance for all later calls, so a brand change after the first call is not picked up.
 */
using Communication.Galaxie;
using Cyrodor.UI.Core.API.Graphic;
using static SyviRen.UI.Core.API.Values.Colors;

namespace SyviRen.UI.Core.API.Values.ColorGetters.Component
{
	public static class PlayerContextualMenuColors
	{
		private static IPlayerContextualMenuColors _instance;
		public static IPlayerContextualMenuColors GetInstance()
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
		/// Palette used for every brand other than DORRINOR: light backgrounds with orange accents.
		/// </summary>
		private class SkColors : IPlayerContextualMenuColors
		{
			/// <summary>
			/// Both palettes use the same overlay background, so the brand only changes the menu's
			/// contents.
			/// </summary>
			public Color Background => AlmostTransparentBackground;

			public Color BottomButtonsBackground => WhiteColor;

			/// <summary>
			/// Cancel and save buttons are transparent in both states, so any pressed feedback
			/// comes from the text colour alone.
			/// </summary>
			public Color CancelButtonBackgroundNormal => Color.TRANSPARENT;

			public Color CancelButtonBackgroundPressed => Color.TRANSPARENT;

			public Color CancelButtonTextNormal => GrayMid;

			public Color CancelButtonTextPressed => GrayMidPressedColor;

			public Color HeaderBackground => WhiteColor;

			public Color HeaderTitleText => GrayMid;

			public Color LeadVocalBackground => WhiteDarkerColor;

			public Color LeadVocalToggleAttributedText => OrangeLightColor;

			public Color LeadVocalToggleText => GrayMid;

			/// <summary>
			/// The thumb stays GrayToggleThumb while the track switches between orange when on and
			/// GrayToggleTrackOff when off.
			/// </summary>
			public Color LeadVocalToggleThumb => GrayToggleThumb;

			public Color LeadVocalToggleTrack => OrangeColor;

			public Color LeadVocalToggleTrackOff => GrayToggleTrackOff;

			public Color SaveButtonBackgroundNormal => Color.TRANSPARENT;

			public Color SaveButtonBackgroundPressed => Color.TRANSPARENT;

			public Color SaveButtonTextNormal => GrayMid;

			/// <summary>
			/// Save text is GrayMid both normal and pressed, so pressing save shows no colour
			/// change in this palette.
			/// </summary>
			public Color SaveButtonTextPressed => GrayMid;

			public Color SeparatorLine => GrayLightSeparator;

			public Color SongDisplayText => GrayDark;

			public Color SubBackground => WhiteDarkerColor;
		}
		
		/// <summary>
		/// DORRINOR palette: dark backgrounds with red accents and white text.
		/// </summary>
		private class SellezoColors : IPlayerContextualMenuColors
		{
			public Color Background => AlmostTransparentBackground;

			/// <summary>
			/// The header and the bottom buttons both use GrayDarker here.
			/// </summary>
			public Color BottomButtonsBackground => GrayDarker;

			public Color CancelButtonBackgroundNormal => Color.TRANSPARENT;

			public Color CancelButtonBackgroundPressed => Color.TRANSPARENT;

			public Color CancelButtonTextNormal => WhiteColor;

			public Color CancelButtonTextPressed => WhitePressedColor;

			public Color HeaderBackground => GrayDarker;

			public Color HeaderTitleText => WhiteColor;

			public Color LeadVocalBackground => Black;

			public Color LeadVocalToggleAttributedText => RedLightColor;

			public Color LeadVocalToggleText => WhiteColor;

			public Color LeadVocalToggleThumb => WhiteColor;

			public Color LeadVocalToggleTrack => RedColor;

			/// <summary>
			/// The off-track colour is shared with the other palette; only the thumb and the
			/// on-track differ.
			/// </summary>
			public Color LeadVocalToggleTrackOff => GrayToggleTrackOff;

			public Color SaveButtonBackgroundNormal => Color.TRANSPARENT;

			public Color SaveButtonBackgroundPressed => Color.TRANSPARENT;

			public Color SaveButtonTextNormal => WhiteColor;

			/// <summary>
			/// Unlike the other palette, save text switches to WhitePressedColor when pressed,
			/// matching the cancel button.
			/// </summary>
			public Color SaveButtonTextPressed => WhitePressedColor;

			public Color SeparatorLine => GrayDarkSeparator;

			public Color SongDisplayText => GrayHintColor;

			public Color SubBackground => Black;
		}
	}
}
