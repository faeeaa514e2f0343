namespace SyviRen.Communication.API
{
    /// <summary>
    /// Response error code.
    /// </summary>
    public enum ResponseError
    {
        /// <summary>
        /// No error.
        /// </summary>
        None,

        /// <summary>
        /// Current profile has been deleted.
        /// </summary>
        CurrentProfileDeleted,

        /// <summary>
        /// Current session is being reset.
        /// </summary>
        CurrentProfileReset
    }
}
