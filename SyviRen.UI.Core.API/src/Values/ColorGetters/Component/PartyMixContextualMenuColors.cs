/*
 * Provides the party mix contextual menu's colours for its header, its song queue area and the
 * queue-state messages. They come from one of two brand palettes, built on first use and reused
 * afterwards. Sk uses WhiteDarkerColor and WhiteColor backgrounds with orange accents. Sellezo
 * uses black backgrounds with white header text and red accents.
 */
namespace SyviRen.UI.Core.API.Values.ColorGetters.Component
{
    using Cyrodor.UI.Core.API.Graphic;

    public static class PartyMixContextualMenuColors
    {
        private static IPartyMixContextualMenuColors _instance;

        public static IPartyMixContextualMenuColors GetInstance()
        {
            if (_instance == null)
            {
                // Any brand other than CyrodorMusicChoice gets the Sk palette.
                if (AppType.Brand == Communication.Galaxie.AppBrand.CyrodorMusicChoice)
                {
                    _instance = new SellezoColors();
                }
                else
                {
                    _instance = new SkColors();
                }
            }

            return _instance;
        }

        private class SkColors :
            IPartyMixContextualMenuColors
        {
            public Color Background => Colors.WhiteDarkerColor;

            public Color HeaderBackground => Colors.GrayDarker;

            public Color HeaderText => Colors.OrangeColor;

            public Color SongQueueBackground => Colors.WhiteColor;

            /// <summary>
            /// The attributed and full queue states share one colour, so they can't be told apart
            /// by colour alone; only the default state differs.
            /// </summary>
            public Color SongQueueStateAttributedText => Colors.OrangeLightColor;

            public Color SongQueueStateDefaultText => Colors.GrayHintColor;

            public Color SongQueueStateFullText => Colors.OrangeLightColor;
        }

        private class SellezoColors :
          IPartyMixContextualMenuColors
        {
            public Color Background => Colors.Black;

            public Color HeaderBackground => Colors.GrayDarker;

            public Color HeaderText => Colors.WhiteColor;

            public Color SongQueueBackground => Colors.Black;

            public Color SongQueueStateAttributedText => Colors.RedLightColor;

            /// <summary>
            /// The default state text and the header background are the same in both palettes; only
            /// the accents and backgrounds follow the brand.
            /// </summary>
            public Color SongQueueStateDefaultText => Colors.GrayHintColor;

            public Color SongQueueStateFullText => Colors.RedLightColor;
        }
    }
}
