/*
 * Supplies player contextual menu colors: backgrounds, header and title text, separator, song
 * display text, a lead vocal toggle, and cancel and save buttons.
 */
using Cyrodor.UI.Core.API.Graphic;

namespace SyviRen.Core.Values.ColorGetters.Component
{
    public interface IPlayerContextualMenuColors
    {
        Color Background { get; }

        Color BottomButtonsBackground { get;  }

        /// <summary>
        /// Cancel and save buttons each take background and text colors in both normal and pressed
        /// states.
        /// </summary>
        Color CancelButtonBackgroundNormal { get;  }

        Color CancelButtonBackgroundPressed { get; }

        Color CancelButtonTextNormal { get;  }

        Color CancelButtonTextPressed { get;  }

        Color HeaderBackground { get;  }

        Color HeaderTitleText { get;  }

        Color LeadVocalBackground { get; }

        Color LeadVocalToggleAttributedText { get;  }

        Color LeadVocalToggleText { get; }

        /// <summary>
        /// The toggle has a thumb color, attributed and plain text, and separate Track and TrackOff
        /// colors.
        /// </summary>
        Color LeadVocalToggleThumb { get; }

        Color LeadVocalToggleTrack { get; }

        Color LeadVocalToggleTrackOff { get; }

        Color SaveButtonBackgroundNormal { get; }

        Color SaveButtonBackgroundPressed { get;  }

        Color SaveButtonTextNormal { get;  }

        Color SaveButtonTextPressed { get; }

        Color SeparatorLine { get; }

        Color SongDisplayText { get; }

        Color SubBackground { get; }
    }
}
