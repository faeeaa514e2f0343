/*
 * Read-only view of the current media's state: its custom data, player state and idle reason.
 */
namespace Cyrodor.Chromecast.Core.API.Model {
    public interface IMediaStatusInfo {
        /// <summary>
        /// Media's CustomData
        /// </summary>
        string CurrentCustomData { get; }
        
        PlayerIdleReason PlayerIdleReason { get; }
        ChromecastPlayerState ChromecastPlayerState { get; }
    }
}
