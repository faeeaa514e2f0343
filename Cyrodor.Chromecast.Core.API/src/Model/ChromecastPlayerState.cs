/*
 * Playback states carried by IMediaStatusInfo; Unknown is the default value.
 */
namespace Cyrodor.Chromecast.Core.API.Model {
    public enum ChromecastPlayerState {
        Unknown,
        Playing,
        Idle,
        Paused,
        Buffering,
        Loading
    }
}
