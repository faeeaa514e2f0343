namespace SyviRen.Communication.API
{
    /// <summary>
    /// Listing of the status of a like element
    /// </summary>
    public enum LikeStatus
    {
        /// <summary>
        /// Status unsetted
        /// </summary>
		Unsetted = 0,

		/// <summary>
        /// Unspecified status
        /// </summary>
        Unspecified = 1,

        /// <summary>
        /// Liked status
        /// </summary>
        Liked = 2,

        /// <summary>
        /// Banned status
        /// </summary>
        Banned = 3
    }
}
