/*
 * Holds karaoke songs in a get-only list created empty at construction.
 */
using System.Collections.Generic;


namespace Communication.Galaxie.Model
{
    public class KaraokeSongList : DataModel
    {
        public List<KaraokeSong> KaraokeSongs
        {
            get;
        } = new List<KaraokeSong>();
    }
}
