namespace SyviRen.Communication.API.Model
{
	/// <summary>
	/// Section types.
	/// </summary>
    public enum SectionType
    {
        /// <summary>
        /// The provider type
        /// </summary>
		Provider,

		/// <summary>
        /// The hero banner type
        /// </summary>
		HeroBanner,

		/// <summary>
        /// The channel type
        /// </summary>
		Channel,

		/// <summary>
        /// The link type
        /// </summary>
		Link,

		/// <summary>
        /// The unknown type
        /// </summary>
		Unknown,

		/// <summary>
        /// The karaoke song type
        /// </summary>
		KaraokeSong
    }
}
