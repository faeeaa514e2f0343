/*
 * Wraps the song-queue limit value from the karaoke response in a SongQueueLimit model for the
 * ProtoParser pipeline.
 */
namespace Communication.Galaxie.Model.Parser
{
    using com.cyrodor.galaxie.api.proto;
    using Request.Parser;

    internal class GetSongQueueLimitParser : ProtoParser<KaraokeGetSongQueueLimitResponse>
    {
        protected override DataModel Parse(KaraokeGetSongQueueLimitResponse response)
        {
            return new SongQueueLimit { Value = response.value };
        }
    }
}
