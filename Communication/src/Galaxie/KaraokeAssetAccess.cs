/*
 * Ways a karaoke asset can be accessible; None is the zero default.
 */
namespace Communication.Galaxie
{
	public enum KaraokeAssetAccess
	{
		None,
		InSubscription,
		Purchased,
		Showcase,
		Sample
	}
}
