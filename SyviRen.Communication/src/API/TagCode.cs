namespace SyviRen.Communication.API
{
    /// <summary>
    /// Listing of results for generating Tags
    /// </summary>
    public enum TagCode
    {
        /// <summary>
        /// Inidicates Tags were returned with no error
        /// </summary>
        AllGoodVibes,

        /// <summary>
        /// Indicates an error and no Tags were generated
        /// </summary>
        NoVibesFound,

        /// <summary>
        /// Indicates an error and no Tags were generated as a result of the max Tag collection count
        /// </summary>
        MaxTagSelected
    }
}
