/*
 * Kinds of result IQueries.Search can look for; Video is the zero default.
 */
namespace Communication.Galaxie
{
	public enum SearchType
	{
		Video,
		Track,
		Artist,
		Concert,
		Channel,
		VibeTag,
		KaraokeSong
	}
}
