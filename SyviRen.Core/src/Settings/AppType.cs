using Communication.Galaxie;

namespace SyviRen.Core.Settings
{
    public class AppType
    {
        /// <summary>
        /// Falls back to another brand than the app's until SetBrand is called.
        /// </summary>
        public static AppBrand Brand => _brand ?? AppBrand.SELLEZO;
#nullable enable
        private static AppBrand? _brand = null;
#nullable disable

        public static void SetBrand(AppBrand theBrand)
        {
            _brand = theBrand;
        }
    }
}
