/*
 * Holds keys and command values for notifications. These are plain static fields, not const or
 * readonly, so they can be reassigned at run time.
 */
namespace SyviRen.Core.Constants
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
