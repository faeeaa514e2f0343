namespace Cyrodor.Chromecast.Model
{
    /// <summary>
    /// Interface containing the Media status information.
    /// </summary>
    public interface IMediaStatusInfo
    {
        /// <summary>
        /// The custom json message associated with the media that is being played.
        /// This value is kept per media instance, unlike the method <see cref="IMediaData.CustomData"/>
        /// which only creates a new custom data that is only passed one time on the content load.
        /// </summary>
        string CurrentCustomData { get; }

        /// <summary>
        /// The reason why the play is on a Idle state. May help to determine the cause of why the media state changed to Idle.
        /// The player idle reason is only valid if the StreamStatus <see cref="ChromecastPlayerState"/> is Idle.
        /// </summary>
        PlayerIdleReason PlayerIdleReason { get; }

        /// <summary>
        /// The player state of the content loaded.
        /// </summary>
        ChromecastPlayerState ChromecastPlayerState { get; }
    }
}
