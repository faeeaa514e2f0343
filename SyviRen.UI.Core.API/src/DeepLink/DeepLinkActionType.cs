/*
 * Lists the action kinds a deep link can resolve to, including Unknown.
 */
namespace SyviRen.UI.Core.API.DeepLink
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
        ArtistFilteredList,

    }
}
