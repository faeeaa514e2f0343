namespace SyviRen.Communication.API
{
    /// <summary>
    /// Mailing list Subscription list
    /// </summary>
    public enum MailingListType
    {
        /// <summary>
        /// Represents the GALAXIE_NEWSLETTER item
        /// </summary>
        GalaxieNewsletter,

        /// <summary>
        /// Represents the GALAXIE_SPECIALOFFERS item
        /// </summary>
        GalaxieSpecialOffers,

        /// <summary>
        /// Represents the SD3RD_PARTY_OFFERS item
        /// </summary>
        Sd3RdPartyNewAndOffers,

        /// <summary>
        /// Represents the KARAOKE_NEWSLETTER item
        /// </summary>
        KaraokeNewsletter,

        /// <summary>
        /// Represents the KARAOKE_SPECIAL_OFFERS item
        /// </summary>
        KaraokeSpecialOffers
    }
}
