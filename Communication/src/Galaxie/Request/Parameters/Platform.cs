/*
 * Two mobile platforms, separate from the larger PlatformType enum used by IServerConfig.
 */
namespace Communication.Galaxie.Request.Parameters
{
	public enum Platform
	{
		IOS,
		Android
	}
}
