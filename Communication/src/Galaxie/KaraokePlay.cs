/*
 * Holds two enums selecting the mix and the visual theme passed to IQueries.KaraokePlay.
 */
namespace Communication.Galaxie
{
	public enum KaraokeMixType
	{
		AMix,
		CMix,
		ACMix
	}

	public enum KaraokeThemeType
	{
		Black,
		Animated
	}
}
