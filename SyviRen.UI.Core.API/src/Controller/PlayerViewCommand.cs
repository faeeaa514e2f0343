/*
 * Lists the commands a player view can issue, from subscribing to recentering.
 */
namespace SyviRen.UI.Core.API.Controller
{
    public enum PlayerViewCommand
    {
        Subscribe,
        CreateAccount,
        SaveQueue,
        ClearQueue,
        EditQueue,
        Repeat,
        Shuffle,
        Recenter,
    }
}
