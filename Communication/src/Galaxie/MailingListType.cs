/*
 * Mailing list kinds; GalaxieNewsletter, the first member, is the zero default.
 */
namespace Communication.Galaxie
{
	public enum MailingListType
	{
		GalaxieNewsletter,
		GalaxieSpecialOffers,
		Sd3RdPartyNewAndOffers,
		KaraokeNewsletter,
		KaraokeSpecialOffers
	}
}
