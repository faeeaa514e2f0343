namespace Cyrodor.Chromecast.Core.API.Model {
    /// <summary>
    /// Options for load media method.
    /// </summary>
    public class LoadMediaOptions {
        /// <summary>
        /// Whether playback should start immediately. Defaults to <code>true</code>.
        /// </summary>
        public bool AutoPlay { get; set; } = true;
        
        /// <summary>
        /// Where in the content should playback should start. Specified in milliseconds. Defaults to 0.
        /// </summary>
        public long PlayPosition { get; set; }
    }
}
