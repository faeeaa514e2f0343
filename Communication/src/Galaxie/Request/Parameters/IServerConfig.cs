/*
 * Read-only client settings: version, device and OS details, API base, app, language, platform,
 * product, supported features and a timeout held as a long.
 */
using System.Collections.Generic;

namespace Communication.Galaxie.Request.Parameters
{
	public interface IServerConfig
	{
		string ClientVersion { get; }
		string DeviceId { get; }
		string DeviceModel { get; }
		string OsType { get; }
		string OsVersion { get; }
		string ApiBase { get; }
		string ClientApp { get; }
		string Language { get; }
		PlatformType Platform { get; }
		string Product { get; }
		IEnumerable<Feature> SupportedFeatures { get; }
		long Timeout { get; }
	}
}
