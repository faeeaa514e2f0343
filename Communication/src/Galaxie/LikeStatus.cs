/*
 * Like states for an item; Unsetted, the zero value, is the default.
 */
namespace Communication.Galaxie
{
	public enum LikeStatus
	{
		Unsetted,
		Unspecified,
		Liked,
		Banned
	}
}
