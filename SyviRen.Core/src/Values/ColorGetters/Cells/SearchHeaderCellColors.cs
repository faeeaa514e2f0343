/*
 * Supplies the search header cell colors by picking a Sellezo or Sk palette by brand on the first
 * GetInstance call and caching it in _instance for later calls, so a later brand change has no
 * effect.
 */
using Communication.Galaxie;
using SyviRen.Core.Settings;

namespace SyviRen.Core.Values.ColorGetters.Cells
{
    public static class SearchHeaderCellColors
    {
        private static ISearchHeaderCellColors _instance;

        public static ISearchHeaderCellColors GetInstance()
        {
            if (_instance == null)
            {
                // Any brand other than Sellezo gets SkColors.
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

        /// <summary>
        /// Orange marks the query text, with GrayMid for the header and view-more text.
        /// </summary>
        private class SkColors : ISearchHeaderCellColors
        {
            public Cyrodor.UI.Core.API.Graphic.Color Background => Colors.WhiteHeaderColor;
            public Cyrodor.UI.Core.API.Graphic.Color HeaderText => Colors.GrayMid;
            public Cyrodor.UI.Core.API.Graphic.Color QueryText => Colors.OrangeColor;
            public Cyrodor.UI.Core.API.Graphic.Color ViewMoreText => Colors.GrayMid;
        }

        /// <summary>
        /// Keeps the shared WhiteHeaderColor background but uses red query text and GrayDark for
        /// the header and view-more text.
        /// </summary>
        private class SellezoColors : ISearchHeaderCellColors
        {
            public Cyrodor.UI.Core.API.Graphic.Color Background => Colors.WhiteHeaderColor;
            public Cyrodor.UI.Core.API.Graphic.Color HeaderText => Colors.GrayDark;
            public Cyrodor.UI.Core.API.Graphic.Color QueryText => Colors.RedColor;
            public Cyrodor.UI.Core.API.Graphic.Color ViewMoreText => Colors.GrayDark;
        }
    }
}
