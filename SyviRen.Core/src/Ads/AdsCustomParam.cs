using System;
using System.Collections.Generic;
using System.Linq;
using Communication.Service;
using SyviRen.Core.Setup;
using Cyrodor.UI.Core.API.Utils;
using Cyrodor.UI.Core.API.Logging;
using Cyrodor.UI.Core.API.Network;
using Cyrodor.UI.Core.API.Service;

namespace SyviRen.Core.Ads
{
    /// <summary>
    /// Builds ad request URLs from device and app data; dependencies are held by an instance holder
    /// and released in Dispose.
    /// </summary>
    public sealed class AdsCustomParam : IAdsCustomParam, IDisposable
    {
        private readonly Cyrodor.UI.Core.API.Utils.IDeviceId deviceId;
        private readonly IAdvertisingInfo advertisingInfo;
        private readonly IAppParamsProvider appParamsProvider;
        private readonly AppConfig appConfig;
        private const string CUST_PARAMS = "cust_params";
        private readonly InstanceHolder instanceHolder = new InstanceHolder();

        /// <param name="deviceId">Id of device.</param>
        /// <param name="advertisingInfo">Provider of the advertising id and its availability.</param>
        /// <param name="appParamsProvider">AppParamsProvider to get LanguageCode.</param>
        /// <param name="appConfig">AppConfig to get the application ip address.</param>
        public AdsCustomParam(Cyrodor.UI.Core.API.Utils.IDeviceId deviceId, IAdvertisingInfo advertisingInfo, SyviRen.Core.Setup.IAppParamsProvider appParamsProvider, AppConfig appConfig)
        {
            this.deviceId = instanceHolder.Hold(deviceId);
            this.advertisingInfo = instanceHolder.Hold(advertisingInfo);
            this.appParamsProvider = instanceHolder.Hold(appParamsProvider);
            this.appConfig = instanceHolder.Hold(appConfig);
        }

        /// <summary> Add advertising id and Limit Ad Tracking to customParameters. </summary>
        public void AddAdsTrackingId(IDictionary<string, string> customParameters)
        {
            string advertisingId;
            string limitAdTracking;

            // When the advertising id is unavailable the device id is sent instead and the
            // limit-tracking flag is set to 1.
            if (advertisingInfo.AdvertisingIdAvailable)
            {
                advertisingId = advertisingInfo.AdvertisingId;
                limitAdTracking = "0";
            }
            else
            {
                advertisingId = deviceId.GetId();
                limitAdTracking = "1";
            }

            // An empty id leaves at_id absent or unchanged, but lmt is always written.
            if (!string.IsNullOrEmpty(advertisingId))
            {
                customParameters["at_id"] = advertisingId;
            }

            customParameters["lmt"] = limitAdTracking;
        }

        /// <summary> Add ip address to customParameters. </summary>
        public void AddIpAddress(IDictionary<string, string> customParameters)
        {
            var ipAddress = appConfig.ApplicationConfig.IpAddress;

            if (!string.IsNullOrEmpty(ipAddress))
            {
                customParameters["ip"] = ipAddress;
            }
        }

        /// <summary> Add language code to customParameters. </summary>
        public void AddLanguage(IDictionary<string, string> customParameters)
        {
            customParameters["l"] = appParamsProvider.LanguageCode;
        }

        /// <summary> Add customParameters to adsUrl. </summary>
        /// <returns>New URL with modified cust_params parameter. If no query present or no custom params in query, then it is created with only specified parameters. If no params specified to customParameters, url will not be modified.</returns>
        public string CreateNewUrlWithCustomTargetingParameters(string adsUrl, IDictionary<string, string> customParameters)
        {
            // Null or empty parameters return the URL untouched, so an unparsable URL is not even
            // logged in that case.
            if (customParameters == null || customParameters.Count == 0)
            {
                return adsUrl;
            }

            UriBuilder adUrlBuilder;
            try
            {
                adUrlBuilder = new UriBuilder(adsUrl);
            }
            catch (Exception ex)
            {
                // A URL that UriBuilder rejects is returned as given rather than throwing to the
                // caller.
                Logs.Warning($"{nameof(CreateNewUrlWithCustomTargetingParameters)} " +
                             $"fails to build Uri:{adsUrl} exception:{ex.Message}", "cyrodor_ads");
                return adsUrl;
            }

            var query = HttpUtility.ParseQueryString(adUrlBuilder.Query);

            // Retrieve existing custom params.
            query.TryGetValue(CUST_PARAMS, out var existingCustomParams);

            // Combine existing customParameters with a new ones.
            query[CUST_PARAMS] = ModifyCustomParams(existingCustomParams, customParameters);

            // Generate a query string.
            adUrlBuilder.Query = GenerateQueryString(query);

            // Uri.ToString gives the unescaped form, which is why cust_params is escaped before
            // being placed in the query.
            return adUrlBuilder.Uri.ToString();
        }

        /// <summary> Add customParameters and advertising id to adsUrl. </summary>
        /// <returns>
        /// New URL with modified cust_params parameter, rdid, is_lat and idtype parameters.
        /// If no query present or no custom params in query, then it is created with only specified parameters.
        /// If no params specified to customParameters, cust_params will not be modified.
        /// </returns>
        public string CreateNewUrlWithCustomParametersAndRdid(string adsUrl, IDictionary<string, string> customParameters)
        {
            UriBuilder adUrlBuilder;
            try
            {
                adUrlBuilder = new UriBuilder(adsUrl);
            }
            catch (Exception ex)
            {
                Logs.Warning($"{nameof(CreateNewUrlWithCustomTargetingParameters)} " +
                             $"fails to build Uri:{adsUrl} exception:{ex.Message}", "cyrodor_ads");
                return adsUrl;
            }

            var query = HttpUtility.ParseQueryString(adUrlBuilder.Query);

            // Unlike the targeting-only method, rdid, is_lat and idtype are written even when
            // there are no custom parameters.
            if (customParameters != null && customParameters.Count > 0)
            {
                // Retrieve existing custom params.
                query.TryGetValue(CUST_PARAMS, out var existingCustomParams);

                // Combine existing customParameters with a new ones.
                query[CUST_PARAMS] = ModifyCustomParams(existingCustomParams, customParameters);
            }

            if (advertisingInfo.AdvertisingIdAvailable)
            {
                query["rdid"] = advertisingInfo.AdvertisingId;
                query["is_lat"] = "0";
            }
            else
            {
                // With no advertising id, rdid is still sent as an empty value and is_lat is 1.
                query["rdid"] = "";
                query["is_lat"] = "1";
            }

            query["idtype"] = advertisingInfo.AdvertisingIdType;

            // Generate a query string.
            adUrlBuilder.Query = GenerateQueryString(query);

            return adUrlBuilder.Uri.ToString();
        }

        public void Dispose()
        {
            instanceHolder.Dispose();
        }

        /// <summary> Modify customParamString with customParameters. </summary>
        /// <returns>Modified customParamString with encoded symbols.</returns>
        private static string ModifyCustomParams(string customParamString, IDictionary<string, string> customParameters)
        {
            // Whitespace-only or null input is parsed as an empty set, so only the new parameters
            // remain.
            if (!string.IsNullOrWhiteSpace(customParamString))
            {
                // To handle URL-encoded "?" symbol.
                customParamString = "?" + Uri.UnescapeDataString(customParamString);
            }

            // Parse existing custom params.
            Dictionary<string, string> customParams = HttpUtility.ParseQueryString(customParamString ?? string.Empty);

            // Add new pairs to existing ones.
            foreach (var newParam in customParameters)
            {
                // Keys that already exist are overwritten, so new values win; for example
                // "a=1&b=2" merged with b=3 gives a=1, b=3.
                customParams[newParam.Key] = newParam.Value;
            }

            // Generate a query string.
            customParamString = GenerateQueryString(customParams);

            // Encode custom params string for ad request.
            return Uri.EscapeDataString(customParamString);
        }

        /// <summary> Generate an URL query string. </summary>
        /// <returns>Unescaped query string.</returns>
        private static string GenerateQueryString(IDictionary<string, string> parameters)
        {
            // Keys and values are joined as they are, with no escaping; callers escape the whole
            // result where needed.
            return string.Join("&",
                parameters.Select(kvp => string.Format("{0}={1}", kvp.Key, kvp.Value)));
        }
    }
}
