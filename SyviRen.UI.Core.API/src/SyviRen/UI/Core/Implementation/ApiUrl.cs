/*
 * Holds two base address constants for API requests, one for production and one for test.
 */
namespace SyviRen.UI.Core.Implementation
{
    public static class ApiUrl
    {
        public const string API_BASE_URL_PROD = "vip-api.service.example/api/";
        public const string API_BASE_URL_TEST = "test-vip-api.service.example/api/";
    }
}
