namespace MobileAPI.Model
{
    /// <summary>
    /// Ad tags and timings from the application config.
    /// </summary>
    public class AdsConfig
    {
        public string TagVideo { get; set; }

        public string TagChromecastVideo { get; set; }

        public string TagBanner { get; set; }

        public int BannerAdsDurationInSec { get; set; }
    }
}
