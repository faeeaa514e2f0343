/*
 * Lyrics availability states, with Available as the zero default.
 */
namespace Communication.Galaxie
{
	public enum LyricsAvailability
	{
		Available,
		Instrumental,
		Unavailable,
		NotViewable,
		InternalError,
	}
}
