/*
 * String keys and command values for karaoke notifications: an action key, a party-mix id key, and
 * three navigation commands.
 */
namespace SyviRen.UI.Core.API
{
    public static class NotificationCommand
    {
        public static string ActionKey = "karaoke.action";

        public static string PartyMixKey = "karaoke.PartyMixId";

        public static string CommandGoToNewRelease = "toNewRelease";
        public static string CommandGoToMostPopular = "toMostPopular";
        public static string CommandGoToPartyMix = "toPartyMix";
    }
}
