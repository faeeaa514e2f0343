namespace SyviRen.Communication.API
{
    /// <summary>
    /// Sorting choices.
    /// </summary>
    public enum SortCriteria
    {
        /// <summary>
        /// Order the result list by name alphabetical.
        /// </summary>
        Alphabetical,

        /// <summary>
        /// Order the result list in its original order
        /// </summary>
        NaturalOrder,

        /// <summary>
        /// Order the result list by date (last updated at)
        /// </summary>
		DateAdded,

		/// <summary>
        /// Order the result list by activity score.
        /// </summary>
		Popularity,

		/// <summary>
        /// Order the result list by release year
        /// </summary>
		ReleaseYear,

		/// <summary>
        /// Order the result list by artist name.
        /// </summary>
		ArtistAlphabetical,

		/// <summary>
        /// Order the result list by language.
        /// </summary>
		Language,

		/// <summary>
        /// Order the result list by artist name.
        /// </summary>
        ArtistName,

        /// <summary>
        /// Order the result list by genre.
        /// </summary>
        Genre        
    }
}
