/*
 * Declares a log entry that carries server configuration, network status and session info and can
 * display itself, plus two enums used with such entries.
 */
using Communication.Galaxie.Request.Parameters;
using MobileAPI.Model;

namespace Communication.ErrorLogger.ErrorLogs
{
    /// <summary>
    ///     Represents LogInfo generic interface
    /// </summary>
    public interface ILogInfo
    {
        IServerConfig AppContext { get; set; }
        NetworkStatus NetworkStatus { get; set; }
        SessionInfo SessionInfo { get; set; }

        void ShowLog();
    }

    /// <summary>
    /// Numbered by position from CreateRequestFailed = 0 to SSLError = 10, so inserting a member
    /// shifts every later value.
    /// </summary>
    public enum LogErrorType
    {
        CreateRequestFailed,
        HttpRequestCantConnect,
        HttpRequestFailed,
        HttpRequestTimeout,
        MobileApiError,
        ProtoParsingException,
        ProtoSerializationException,
        ServerErrorResponse,
        CyrodorMediaBrowserServiceOnLoadChildren,
        MobileApiException,
        SSLError
    }

    /// <summary>
    ///     Network status
    /// </summary>
    public enum NetworkStatus
    {
        /// <summary>
        /// Unknown = 0 is also what an unassigned NetworkStatus holds.
        /// </summary>
        Unknown,
        Wifi,
        Cellular,
        NoConnection
    }
}
