namespace SyviRen.Core.Model
{
    /// <summary>
    ///     Status of the loading state
    /// </summary>
    public enum LoadingStatus
    {
        /// <summary>
        /// Initial state before any load has started.
        /// </summary>
        Unsetted,
        Loading,
        Done,
        Error
    }
}
