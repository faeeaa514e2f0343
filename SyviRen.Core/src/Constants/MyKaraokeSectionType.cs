namespace SyviRen.Core.Constants
{
	/// <summary>
	/// Listed the sections at the bottom of mykaraokeview
	/// and synchronizes the right type for the api.
	/// </summary>
	public enum MyKaraokeSectionType
	{
		/// <summary>
		/// Sections at the bottom of the My Karaoke view. The names have to stay in step with the
		/// types the server API expects.
		/// </summary>
		MyHistory,
		FavoriteSongs,
	}
}
