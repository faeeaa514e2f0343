/*
 * Lists the casting modes a player reports: none or one of two casting targets.
 */
namespace SyviRen.Core.Player
{
    public enum CastingType
    {
        None,
        Chromecast,
        DLNA
    }
}
