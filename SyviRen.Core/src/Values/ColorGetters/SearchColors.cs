using Communication.Galaxie;
using SyviRen.Core.Settings;
using Cyrodor.UI.Core.API.Behavior.Style;
using Cyrodor.UI.Core.API.Graphic;

namespace SyviRen.Core.Values.ColorGetters
{
    /// <summary>
    /// Search screen colors per brand, chosen once on first access.
    /// </summary>
    public static class SearchColors
    {
        private static ISearchColors _instance;

        /// <summary>
        /// The brand is read only on the first call; the cached set is returned from then on.
        /// </summary>
        public static ISearchColors GetInstance()
        {
            if (_instance == null)
            {
                if (AppType.Brand == AppBrand.SELLEZO)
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

        private class SkColors : ISearchColors
        {
            /// <summary>
            /// The outer background is black in both brands, while the list, filter and text
            /// container are white.
            /// </summary>
            public Color Background => Colors.Black;
            
            public Color EmptyListBackground => Colors.WhiteColor;
            
            public Color EmptyListSubText => Colors.GrayMid;
            
            public Color EmptyListText => Colors.OrangeColor;
            
            public Color FilterBackground => Colors.WhiteColor;
            /// <summary>
            /// With a transparent border the filter field is set off from its surroundings by its
            /// white background alone.
            /// </summary>
            public Color FilterBorder => Color.TRANSPARENT;
            public Color FilterHint => Colors.GrayHintLightColor;
            public Color FilterText => Colors.OrangeColor;

            public Color ListBackground => Colors.WhiteColor;
            
            //We're using the default loading style because this view has a more complex hierarchy and the loading wheel needs to be in the center of the list
            public LoadingBehaviourStyle LoadingStyle => Values.LoadingStyle.GrayLoaderOnWhiteBackground;
            
            public Color TextContainerBackground => Colors.WhiteColor;
        }
        
        private class SellezoColors : ISearchColors
        {
            /// <summary>
            /// Unlike SkColors, the empty-list state here is black with white text, while the list
            /// itself stays white.
            /// </summary>
            public Color Background => Colors.Black;
        
            public Color EmptyListBackground => Colors.Black;
        
            public Color EmptyListSubText => Colors.WhiteColor;
        
            public Color EmptyListText => Colors.WhiteColor;
        
            public Color FilterBackground => Colors.WhiteColor;
            public Color FilterBorder => Color.TRANSPARENT;
            public Color FilterHint => Colors.GrayHintColor;
            /// <summary>
            /// Filter text is black on the white filter field; SkColors uses orange instead.
            /// </summary>
            public Color FilterText => Color.BLACK;

            public Color ListBackground => Colors.WhiteColor;
            
            //We're using the default loading style because this view has a more complex hierarchy and the loading wheel needs to be in the center of the list
            public LoadingBehaviourStyle LoadingStyle => Values.LoadingStyle.GrayLoaderOnWhiteBackground;
        
            public Color TextContainerBackground => Colors.WhiteColor;
        }
    }
}
