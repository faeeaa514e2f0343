/*
 * Describes how a karaoke song plays: its access, duration, play link and song id, with mix and
 * theme each held twice, once in the Requested property and once in the plain one. The constructor
 * creates both Available lists empty, so they start non-null, though their public setters let
 * callers replace them.
 */
using System.Collections.Generic;


namespace Communication.Galaxie.Model
{
    public class KaraokePlayInfo : DataModel
    {
        public KaraokePlayInfo()
        {
            AvailableMix = new List<KaraokeMixType>();
            AvailableTheme = new List<KaraokeThemeType>();
        }

        public KaraokeAssetAccess AssetAccess
        {
            get;
            set;
        }

        public List<KaraokeMixType> AvailableMix
        {
            get;
            set;
        }

        public List<KaraokeThemeType> AvailableTheme
        {
            get;
            set;
        }

        public int DurationInSec
        {
            get;
            set;
        }

        public KaraokeMixType MixType
        {
            get;
            set;
        }

        public KaraokeMixType MixTypeRequested
        {
            get;
            set;
        }

        public string PlayLink
        {
            get;
            set;
        }

        public string SongId
        {
            get;
            set;
        }

        public KaraokeThemeType ThemeType
        {
            get;
            set;
        }

        public KaraokeThemeType ThemeTypeRequested
        {
            get;
            set;
        }
    }
}
