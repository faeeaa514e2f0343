/*
 * Ways of moving to another track; Next is the zero default.
 */
namespace Communication.Galaxie
{
	public enum NextTrackAction
	{
		Next,
		Skip,
		BanTrack,
		BanArtist,
		BanAlbum,
		SkipError,
		SkipNotPlayed,
		SmartTune
	}
}
