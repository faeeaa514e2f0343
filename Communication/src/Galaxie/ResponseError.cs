/*
 * Response error codes for a deleted or reset current profile; None is the zero default.
 */
namespace Communication.Galaxie
{
	public enum ResponseError
	{
		None,
		CurrentProfileDeleted,
		CurrentProfileReset,
	}
}
