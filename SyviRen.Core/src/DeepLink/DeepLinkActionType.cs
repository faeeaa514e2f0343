/*
 * Lists the kinds of action a deep link can resolve to, including Unknown.
 */
namespace SyviRen.Core.DeepLink
{
    public enum DeepLinkActionType
    {
        KaraokeSong,
        Player,
        Search,
        Unknown,
        Subscription,
        PartyMix,
        FilteredList,
        ArtistFilteredList
    }
}
