/*
 * Keys for the raw metadata dictionaries that the media data classes build. Each class uses only
 * the keys that match its own fields, and a key is added only when that field has a value.
 */
namespace Cyrodor.Chromecast.Core.API.Model {
    public enum MetadataKey {
        AlbumArtist,
        AlbumTitle,
        Artist,
        BroadcastDate,
        Composer,
        CreationDate,
        DiscNumber,
        EpisodeNumber,
        Height,
        LocationLatitude,
        LocationLongitude,
        LocationName,
        ReleaseDate,
        SeasonNumber,
        SeriesTitle,
        Studio,
        Subtitle,
        Title,
        TrackNumber,
        Width
    }
}
