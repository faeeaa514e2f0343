namespace SyviRen.Communication.API
{
    /// <summary>
    /// Listing of karaoke themes
    /// </summary>
    public enum KaraokeThemeType
    {
        /// <summary>
        /// No Background Video
        /// </summary>
        Black = 0,

        /// <summary>
        /// Animated Background Video
        /// </summary>
        Animated = 1
    }
}
