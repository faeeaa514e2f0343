/*
 * Resolves the checkbox item's text colour from the app brand once and caches the result, so every
 * caller shares one palette object.
 */
namespace SyviRen.UI.Core.API.Values.ColorGetters.Component
{
    using Cyrodor.UI.Core.API.Graphic;

    public static class CheckboxItemColors
    {
        private static ICheckboxItemColors _instance;

        /// <summary>
        /// AppType.Brand is read only while _instance is still null; a brand change after the first
        /// call has no effect here.
        /// </summary>
        public static ICheckboxItemColors GetInstance()
        {
            if (_instance == null)
            {
                // Any brand other than CyrodorMusicChoice gets the Sk colour.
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
            ICheckboxItemColors
        {
            public Color Text => Colors.GrayMid;
        }

		private class SellezoColors :
            ICheckboxItemColors
        {
            public Color Text => Colors.WhiteColor;
        }
    }
}
