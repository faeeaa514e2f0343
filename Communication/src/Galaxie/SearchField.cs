/*
 * Fields a search can match against, passed to IQueries.Search; Title is the default.
 */
namespace Communication.Galaxie
{
	public enum SearchField
	{
		Title,
		Artists,
		Lyrics,
		Name
	}
}
