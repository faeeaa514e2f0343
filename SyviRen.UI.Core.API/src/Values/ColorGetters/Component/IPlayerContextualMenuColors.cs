/*
 * Colors for the player contextual menu: backgrounds, the header, a separator line, song display
 * text, a lead vocal toggle, and the cancel and save buttons. Both buttons have normal and pressed
 * colors for background and text, so each uses four colors.
 */
using Cyrodor.UI.Core.API.Graphic;

namespace SyviRen.UI.Core.API.Values.ColorGetters.Component
{
    public interface IPlayerContextualMenuColors
    {
        Color Background { get; }
        Color BottomButtonsBackground { get; }
        Color CancelButtonBackgroundNormal { get; }
        Color CancelButtonBackgroundPressed { get; }
        Color CancelButtonTextNormal { get; }
        Color CancelButtonTextPressed { get; }
        Color HeaderBackground { get; }
        Color HeaderTitleText { get; }
        Color LeadVocalBackground { get; }
        Color LeadVocalToggleAttributedText { get; }
        Color LeadVocalToggleText { get; }
        Color LeadVocalToggleThumb { get; }
        /// <summary>
        /// Track and TrackOff give the toggle track two colors, with the second used for the off
        /// state.
        /// </summary>
        Color LeadVocalToggleTrack { get; }
        Color LeadVocalToggleTrackOff { get; }
        Color SaveButtonBackgroundNormal { get; }
        Color SaveButtonBackgroundPressed { get; }
        Color SaveButtonTextNormal { get; }
        Color SaveButtonTextPressed { get; }
        Color SeparatorLine { get; }
        Color SongDisplayText { get; }
        Color SubBackground { get; }
    }
}
