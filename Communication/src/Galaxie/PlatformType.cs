/*
 * Client platform identities; IServerConfig.Platform returns one of these values.
 */
namespace Communication.Galaxie
{
	public enum PlatformType 
	{
		Iphone,
		Ipad,
		Android, 
		AndroidTablet, 
		Web,
		Mediaroom, 
		DreamGallery,
		GalaxieWebsite,
		Metrological,
		Arris,
		Espial,
		SmartTvDemo,
		PseudoGenerator,
		Sonos,
		Watermark,
		Tivo,
		Embed,
		SellezoUsb,
		Adth,
		Chromecast,
		/// <summary>
		/// The three FuturePlatform members are marked Obsolete, so any use of them draws a build
		/// warning. They stay in position, so Teo and WebBusiness keep their numeric values.
		/// </summary>
		[System.Obsolete ("Temporary (legacy) platform. Future device type #1")]
		FuturePlatform1,
		[System.Obsolete ("Temporary (legacy) platform. Future device type #2")]
		FuturePlatform2,
		[System.Obsolete ("Temporary (legacy) platform. Future device type #3")]
		FuturePlatform3,
		Teo,
		WebBusiness
	}
}
