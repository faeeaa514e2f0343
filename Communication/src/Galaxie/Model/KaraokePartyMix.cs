/*
 * A karaoke song list whose songs sit in SongList, created empty by the constructor; it is
 * get-only, so it is never replaced.
 */
using System.Collections.Generic;


namespace Communication.Galaxie.Model
{
    public class KaraokePartyMix : KaraokeBaseSongList
    {
        public KaraokePartyMix()
        {
            SongList = new List<KaraokeSong>();
        }
        public List<KaraokeSong> SongList
        {
            get;
        }
    }
}
