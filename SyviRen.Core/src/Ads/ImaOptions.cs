namespace SyviRen.Core.Ads
{
    /// <summary>
    /// Settings for the IMA ad player.
    /// </summary>
    public class ImaOptions
    {
        /// <summary>
        /// Returns the values used by the app, which differ from the property defaults: a 250 ms
        /// next-ad delay instead of 500, and no play/pause toggle on tap.
        /// </summary>
        public static ImaOptions GetImaOptions()
        {
            return new ImaOptions
            {
                PrepareNextAdDelayMs = 250,
                LoadTimeoutMs = 7000,
                TogglePlayPauseOnTapped = false,
                FinishWhenAdIsClicked = true,
                Log = true,
                DebugPlayAdDelayMs = 0,
            };
        }

        /// <summary>
        /// Finish VAST ads session when user click or taps ad.
        /// </summary>
        public bool FinishWhenAdIsClicked { get; set; } = true;

        /// <summary>Delay before loading next ad.</summary>
        public int PrepareNextAdDelayMs { get; set; } = 500;

        /// <summary>
        /// Toggle play/pause ads on tap. Default is true.
        /// </summary>
        public bool TogglePlayPauseOnTapped { get; set; } = true;

        /// <summary>
        /// Zero in the app settings adds no delay before an ad plays.
        /// </summary>
        public int DebugPlayAdDelayMs
        {
            get;
            set;
        }

        /// <summary>
        /// Ad load timeout in milliseconds; the app settings use 7000.
        /// </summary>
        public int LoadTimeoutMs
        {
            get;
            set;
        }

        public bool Log
        {
            get;
            set;
        }
    }
}
