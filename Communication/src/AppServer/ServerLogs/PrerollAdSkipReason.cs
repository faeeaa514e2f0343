/*
 * Lists reasons a preroll ad is skipped, numbered 0 to 4 in order.
 */
namespace Communication.AppServer.ServerLogs
{
    public enum PrerollAdSkipReason
    {
        Honeymoon,
        NoAdsFound,
        Airplay,
        LoadingFailed,
        InternalError
    }
}
