namespace SyviRen.UI.Core.API.Values.ColorGetters.Component
{
    using Cyrodor.UI.Core.API.Graphic;

    /// <summary>
    /// Chooses the AirPlay icon tints for the running brand, built once on first call and then
    /// reused.
    /// </summary>
    public static class AirplayColors
    {
        private static IAirplayColors _instance;

        public static IAirplayColors GetInstance()
        {
            if (_instance == null)
            {
                // Any brand other than CyrodorMusicChoice gets the Sk tints.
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

        /// <summary>
        /// The active tint marks the in-use state: orange here, red in Sellezo, white when idle in
        /// both.
        /// </summary>
        private class SkColors :
            IAirplayColors
        {
            public Color ActiveTint => Colors.OrangeColor;

            public Color DefaultTint => Colors.WhiteColor;
        }

		private class SellezoColors :
            IAirplayColors
        {
            public Color ActiveTint => Colors.RedColor;

            public Color DefaultTint => Colors.WhiteColor;
        }
    }
}
