/*
 * Holds party mixes in a list created empty at construction; the property is get-only, so callers
 * add to it rather than replace it.
 */
using System.Collections.Generic;


namespace Communication.Galaxie.Model
{
    public class KaraokePartyMixList : DataModel
    {
        public KaraokePartyMixList()
        {
            KaraokePartyMixes = new List<KaraokePartyMix>();
        }

        public IList<KaraokePartyMix> KaraokePartyMixes
        {
            get;

        }
    }
}
