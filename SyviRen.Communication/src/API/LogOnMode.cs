namespace SyviRen.Communication.API
{
    /// <summary>
    /// Listing of possible modes for logging a session on
    /// </summary>
    public enum LogOnMode
    {
        /// <summary>
        /// Log on using Adobe Pass
        /// </summary>
        AdobePass,

        /// <summary>
        /// Log on using an Account Id
        /// </summary>
        AccountId,

        /// <summary>
        /// Log on using a Device Id
        /// </summary>
        DeviceId,

        /// <summary>
        /// Log on using the guest user mode
        /// </summary>
        Guest,

        /// <summary>
        /// Log on using an internal store
        /// </summary>
        InternalStore,

        /// <summary>
        /// Log on using an SSO account
        /// </summary>
        SSO,

        /// <summary>
        /// Log on using a watermark
        /// </summary>
        Watermark,

        /// <summary>
        /// Log on using a TV Pariing Code
        /// </summary>
        PairingCode,

        /// <summary>
        /// Log on using Preauthorized user
        /// </summary>
        Preauthorized
    }
}
