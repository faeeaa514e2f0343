namespace SyviRen.UI.Core.Implementation.Ads
{
    public class ImaOptions
    {
        /// <summary>
        /// Number of milliseconds to wait before playing the next ad after the current one finishes. In some devices, a
        /// delay needs to happen between MediaPlayer onCompletion callback and the next ad being actually played.
        /// Use a lower number or 0 to disable it
        /// </summary>
        public int PrepareNextAdDelayMs { get; set; } = 500;

        public int DebugPlayAdDelayMs { get; set; }

        public int LoadTimeoutMs { get; set; }

        public bool TogglePlayPauseOnTapped { get; set; } = true;

        public bool FinishWhenAdIsClicked { get; set; } = true;

        public bool Log { get; set; }

        /// <summary>
        /// Preset that differs from the property defaults: 250 ms between ads instead of 500, a
        /// 7000 ms load timeout, tapping does not toggle play and pause, and logging is on.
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
                DebugPlayAdDelayMs = 0
            };
        }
    }
}
