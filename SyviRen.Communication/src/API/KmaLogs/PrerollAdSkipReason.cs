namespace SyviRen.Communication.API.KmaLogs
{
    /// <summary>
    /// Preroll ad skip reason.
    /// </summary>
    public enum PrerollAdSkipReason
    {
        /// <summary>
        /// Why a preroll ad was not shown to the user.
        /// </summary>
        Honeymoon,
        NoAdsFound,
        Airplay
    }
}
