namespace SyviRen.Communication.API
{
    /// <summary>
    /// Listing of the platforms supported by the karaoke application
    /// </summary>
    public enum PlatformType
    {
        /// <summary>
        /// iPhone device
        /// </summary>
        Iphone,

        /// <summary>
        /// iPad device
        /// </summary>
        Ipad,

        /// <summary>
        /// Android phone device
        /// </summary>
        Android,

        /// <summary>
        /// Android tablet device
        /// </summary>
        AndroidTablet,

        /// <summary>
        /// Web app
        /// </summary>
        Web,

        /// <summary>
        /// Mediaroom device
        /// </summary>
        Mediaroom,

        /// <summary>
        /// Dream Gallery device
        /// </summary>
        DreamGallery,

        /// <summary>
        /// Galaxie website
        /// </summary>
        GalaxieWebsite,

        /// <summary>
        /// Metrological device
        /// </summary>
        Metrological,

        /// <summary>
        /// Arris device
        /// </summary>
        Arris,

        /// <summary>
        /// Espial device
        /// </summary>
        Espial,

        /// <summary>
        /// Smart TV demo app
        /// </summary>
        SmartTvDemo,

        /// <summary>
        /// Pseudo-genertor pretending to be a device... iOS, Android Phone, AndroidTablet, Web, Mediaroom, DreamGallery
        /// </summary>
        PseudoGenerator,

        /// <summary>
        /// Sonos device
        /// </summary>
        Sonos,

        /// <summary>
        /// Watermark Represents the device in watermark mode
        /// </summary>
        Watermark,

        /// <summary>
        /// Tivo device
        /// </summary>
        Tivo,

        /// <summary>
        /// Embed widget
        /// </summary>
        Embed,

        /// <summary>
        /// SELLEZO USB
        /// </summary>
        SellezoUsb,

        /// <summary>
        /// Samsung ADT SDK service
        /// </summary>
        Adth,

        /// <summary>
        /// Google Chromecast dongle
        /// </summary>
        Chromecast,

        /// <summary>
        /// A future platform
        /// </summary>
        FuturePlatform1,

        /// <summary>
        /// A future platform
        /// </summary>
        FuturePlatform2,

        /// <summary>
        /// A future platform
        /// </summary>
        FuturePlatform3,

        /// <summary>
        /// Teo devcie
        /// </summary>
        Teo,

        /// <summary>
        /// Web business app
        /// </summary>
        WebBusiness
    }
}
