/*
 * Production and test API base addresses; neither has a scheme, and each ends in a slash.
 */
namespace SyviRen.Core.Constants
{
	/// <summary>
	/// API url.
	/// </summary>
	public static class ApiUrl
	{
		public const string API_BASE_URL_PROD = "vip-api.backend.example/api/";
		public const string API_BASE_URL_TEST = "test-vip-api.backend.example/api/";
	}
}
