namespace Cyrodor.Chromecast.Context
{
    /// <summary>
    /// Types of asynchronous result codes for sending message and calls to the Chromecast device.
    /// <see cref="Success"/> is when everything went fine.
    /// <see cref="Timeout"/> is when the connection failed after certain time.
    /// <see cref="NotAllowed"/> is a generic error indicating that the calling application is not allowed to take the requested action.
    /// <see cref="NetworkError"/> is a result code when network problems are encountered.
    /// <see cref="Interrupted"/> is when the operation was interrupted, any partial state is undefined.
    /// <see cref="InvalidRequest"/> is when the request was invalid and included requesting unsupported media types.
    /// <see cref="ErrorServiceCreationFailed"/> error result when the initialization of the service failed.
    /// <see cref="DeviceConnectionSuspended"/> is when the device connection has been suspended/disconnected.
    /// <see cref="InternalError"/> is when the backend returned unexpected data.
    /// For further information see: https://developers.google.com/android/reference/com/google/android/gms/cast/CastStatusCodes </summary>
    public enum ChromecastResult
    {
        Success,
        /// <summary>
        /// Never produced from a status code; used when no session or client was available to issue
        /// the call.
        /// </summary>
        NotConnected,
        ApplicationNotFound,
        /// <summary>
        /// Returned both for status code 13 and for any code not mapped explicitly.
        /// </summary>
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
