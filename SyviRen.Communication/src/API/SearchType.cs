namespace SyviRen.Communication.API
{
    /// <summary>
    /// Represents the different categories available for search
    /// </summary>
    /// <remarks>
    /// It's also used as a cms page that contains search result, the karaokeGenre_{n} item (matched with the 'id'
    /// element found in the results) are associated to search content type Result.
    /// 
    /// Using this type on other Service means: "lookup on the service level to get associated searchType"
    /// 
    /// </remarks>
    public enum SearchType
    {
        /// <summary>
        /// Specifies videos
        /// </summary>
        Video,

        /// <summary>
        /// Specifies tracks (audio only results)
        /// </summary>
        Track,

        /// <summary>
        /// Specifies artists
        /// </summary>
        Artist,

        /// <summary>
        /// Specifies concerts
        /// </summary>
        Concert,

        /// <summary>
        /// Specifies channels
        /// </summary>
        Channel,

        /// <summary>
        /// Specifies Tag of vibe (Tag + VibeV3)
        /// </summary>
        VibeTag,

        /// <summary>
        /// Specifies karaoke song
        /// </summary>
        KaraokeSong
	}
}
