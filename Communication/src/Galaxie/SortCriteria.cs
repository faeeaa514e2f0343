/*
 * Sort keys, most of them tagged with an upper-case Description string.
 */
using System.ComponentModel;

namespace Communication.Galaxie
{
	public enum SortCriteria
	{
		[Description ("ALPHA")]
		Alphabetical,
		[Description ("NATURAL")]
		NaturalOrder,
		[Description ("DATE_ADDED")]
		DateAdded,
		[Description ("POPULARITY")]
		Popularity,
		[Description ("RELEASE_YEAR")]
		ReleaseYear,
		[Description ("ARTIST_ALPHA")]
		ArtistAlphabetical,
		[Description ("LANGUAGE")]
		Language,
		/// <summary>
		/// ArtistName and Genre carry no Description, unlike the members above them.
		/// </summary>
		ArtistName,
		Genre,
	}
}
