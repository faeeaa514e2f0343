/*
 * Result codes for tag selection; AllGoodVibes is the zero default.
 */
namespace Communication.Galaxie
{
	public enum TagCode
	{
		AllGoodVibes,
		NoVibesFound,
		MaxTagSelected
	}
}
