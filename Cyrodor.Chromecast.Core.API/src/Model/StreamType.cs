/*
 * Stream kinds a media item declares; Buffered is the default value.
 */
namespace Cyrodor.Chromecast.Core.API.Model {
    public enum StreamType {
        Buffered,
        Unknown,
        Live,
        None
    }
}
