/*
 * Request exclusivity modes, with None as the zero default and RefreshSession as the other.
 */
namespace Communication.Galaxie.Request
{
	public enum Exclusivity
	{
		None,
		RefreshSession
	}
}
