namespace Communication.AppServer.ServerLogs
{
    /// <summary>
    /// Reasons a preroll ad was skipped rather than shown.
    /// </summary>
    public enum PrerollAdSkipReason
    {
        InHoneymoon,
        NoAdsFound,
        Airplay,
        LoadingFailed,
        InternalError
    }
}
