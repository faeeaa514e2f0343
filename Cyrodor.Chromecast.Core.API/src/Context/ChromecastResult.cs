/*
 * Result codes that the task-returning operations of IChromecastContext complete with. Success is
 * the first member, so it is also the default value of a ChromecastResult that was never assigned.
 */
namespace Cyrodor.Chromecast.Core.API.Context {
    /// <summary>
    /// Chromecast result codes
    /// </summary>
    public enum ChromecastResult {
        Success,
        NotConnected,
        ApplicationNotFound,
        UnknownError,
        Timeout,
        Replaced,
        NotAllowed,
        NetworkError,
        MessageTooLarge,
        MessageSendBufferTooFull,
        Interrupted,
        InvalidRequest,
        Failed,
        ErrorStoppingServiceFailed,
        ErrorServiceDisconnected,
        ErrorServiceCreationFailed,
        DeviceConnectionSuspended,
        Cancelled,
        AuthenticationFailed,
        ApplicationNotRunning,
        InternalError
    }
}
