namespace SyviRen.Communication.API
{
    /// <summary>
    /// Search Field types
    /// </summary>
    public enum SearchField
    {
        /// <summary>
        /// Specifies a Track title
        /// </summary>
        Title,

        /// <summary>
        /// Specifies a Track artist
        /// </summary>
        Artists,

        /// <summary>
        /// Specifies Lyrics
        /// </summary>
        Lyrics,

        /// <summary>
        /// Specifies a Name , e.g. an Artist name
        /// </summary>
        Name
    }
}
