/*
 * Checks that a music track reports the music-track media type and that its raw metadata holds
 * only the fields given a value. The empty artist is left out, while a track number of zero is
 * kept as the text "0", so the map has exactly two entries.
 */
using Cyrodor.Chromecast.Core.API.Model;
using Xunit;

namespace SyviRen.Tests.Cast
{
    public class MediaDataTests
    {
        [Fact]
        public void MusicTrackMetadataHoldsOnlySetFieldsAndKeepsZeroNumbers()
        {
            var track = new MusicTrackMediaData("http://127.0.0.1/song.mp4", "video/mp4", StreamType.Buffered)
            {
                Title = "Song",
                Artist = "",
                TrackNumber = 0
            };

            var metadata = track.CreateRawMetaData();

            Assert.Equal(MediaType.MusicTrack, track.MediaType);
            Assert.Equal(2, metadata.Count);
            Assert.Equal("Song", metadata[MetadataKey.Title]);
            Assert.Equal("0", metadata[MetadataKey.TrackNumber]);
        }
    }
}
