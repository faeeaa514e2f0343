/*
 * Lists the states a player can be in, from empty and loading through playback, seeking and end.
 */
namespace SyviRen.Core.Player
{
    /// <summary>
    /// Player state.
    /// </summary>
    public enum PlayerState
    {
        Empty,
        Error,
        Playing,
        Buffering,
        Paused,
        Loading,
        Loaded,
        Seeking,
        SeekCompleted,
        Ended,
    }
}
