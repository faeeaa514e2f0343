using SyviRen.Core.API;
using SyviRen.UI.Core.API.Controller.TestProtocol;

namespace SyviRen.UI.Core.API
{
    /// <summary>
    /// Holds the app brand process-wide; it reads as Sellezo until SetBrand is called.
    /// </summary>
    public class AppType
    {
        public static Communication.Galaxie.AppBrand Brand 
        {
            get
            {
                return _brand ?? Communication.Galaxie.AppBrand.SELLEZO;
            }
        }

        private static Communication.Galaxie.AppBrand? _brand;

        public static void SetBrand(Communication.Galaxie.AppBrand theBrand)
        {
            _brand = theBrand;
        }
    }
}
