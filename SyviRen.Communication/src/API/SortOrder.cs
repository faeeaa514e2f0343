namespace SyviRen.Communication.API
{
    /// <summary>
    /// Order of the sorting
    /// </summary>
    public enum SortOrder
    {
        /// <summary>
        /// Ascendant order
        /// </summary>
        Ascending,

        /// <summary>
        /// Descandant order
        /// </summary>
        Descending
    }
}
