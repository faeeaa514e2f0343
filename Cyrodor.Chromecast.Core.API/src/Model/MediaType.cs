/*
 * Kinds of media item; each media data class returns one fixed value.
 */
namespace Cyrodor.Chromecast.Core.API.Model {
    public enum MediaType {
        Generic,
        Movie,
        MusicTrack,
        Photo,
        TvShow
    }
}
