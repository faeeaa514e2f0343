/*
 * Hands out one IPlayerColors palette for the player screen. The first GetInstance call reads
 * AppType.Brand, builds SellezoColors for SELLEZO or SkColors for any other brand, and caches it.
 * Every later call returns that cached object, so a brand change after the first call is not
 * picked up.
 */
using Cyrodor.UI.Core.API.Graphic;

namespace SyviRen.UI.Core.API.Values.ColorGetters.Player
{
    public static class PlayerColors
    {
        /// <summary>
        /// Null until the first GetInstance call, then holds the palette for the rest of the
        /// process.
        /// </summary>
        private static IPlayerColors _instance = null;
        public static IPlayerColors GetInstance()
        {
            if (_instance == null)
            {
                if (AppType.Brand == Communication.Galaxie.AppBrand.SELLEZO)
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

        /// <summary>
        /// Differs from SellezoColors only in the subscribe container background.
        /// </summary>
        private class SkColors : IPlayerColors
        {
            /// <summary>
            /// Each property is expression-bodied, so it reads the Colors member anew on every
            /// access.
            /// </summary>
            public Color Background => Colors.GrayDarker;
            public Color CastingContainerBackground => Colors.Black;
            public Color CastingText => Colors.WhiteColor;
            /// <summary>
            /// BlackDark is used here, while SellezoColors uses plain Black for this container.
            /// </summary>
            public Color SubscribeContainerBackground => Colors.BlackDark;
            public Color VideoPlayerBackground => Colors.Black;
        }

        private class SellezoColors : IPlayerColors
        {
            public Color Background => Colors.GrayDarker;
            public Color CastingContainerBackground => Colors.Black;
            public Color CastingText => Colors.WhiteColor;
            public Color SubscribeContainerBackground => Colors.Black;
            public Color VideoPlayerBackground => Colors.Black;
        }
    }
}
