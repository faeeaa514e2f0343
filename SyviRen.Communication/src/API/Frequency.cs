namespace SyviRen.Communication.API
{
    /// <summary>
    /// Determines the time between perceived notifications
    /// </summary>
    public enum Frequency
    {
        /// <summary>
        /// No time between perceived notifications 
        /// </summary>
        None,

        /// <summary>
        /// Approximately once per 24 hours
        /// </summary>
        Daily,

        /// <summary>
        /// Approximately once per 7 days
        /// </summary>
        Weekly,

        /// <summary>
        /// Approximately once per calendar month
        /// </summary>
        Monthly,

        /// <summary>
        /// Approximately once per calendar year
        /// </summary>
        Yearly,

        /// <summary>
        /// A non-interval based frequency, determine by contextual parameters
        /// </summary>
        Custom,
    }
}
