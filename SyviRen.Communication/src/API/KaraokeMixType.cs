namespace SyviRen.Communication.API
{
    /// <summary>
    /// Listing of karaoke mix types
    /// </summary>
    public enum KaraokeMixType
    {
        /// <summary>
        /// Audio mix only (no lead vocals)
        /// </summary>
        AMix = 0,

        /// <summary>
        /// Audio and lead vocal mix
        /// </summary>
        CMix = 1,

        /// <summary>
        /// Both AMix and CMix
        /// </summary>
        ACMix = 2
    }
}
