/*
 * Icon kinds for a song: none, free, sample or purchased.
 */
namespace SyviRen.Core.Constants
{
	public enum SongIconType
	{
		None,
		Free,
		Sample,
		Purchased
	}
}
