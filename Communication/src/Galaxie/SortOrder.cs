/*
 * Sort direction; Ascending is the zero default.
 */
namespace Communication.Galaxie
{
	public enum SortOrder
	{
		Ascending,
		Descending
	}
}
