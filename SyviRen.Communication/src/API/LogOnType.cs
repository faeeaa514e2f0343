namespace SyviRen.Communication.API
{
    /// <summary>
    /// Listing of Session log on types
    /// </summary>
    public enum LogOnType
    {
        /// <summary>
        /// The ways a session was signed in.
        /// </summary>
        None,
        Facebook,
        UserNamePassword,
        GuestMode,
        Apple,
        Unknown
    }
}
