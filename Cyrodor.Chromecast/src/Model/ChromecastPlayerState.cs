/*
 * Player states reported through media status updates; Unknown comes first, so it is the default
 * value.
 */
namespace Cyrodor.Chromecast.Model
{
    public enum ChromecastPlayerState
    {
        Unknown,
        Playing,
        Idle,
        Paused,
        Buffering,
        Loading
    }
}
