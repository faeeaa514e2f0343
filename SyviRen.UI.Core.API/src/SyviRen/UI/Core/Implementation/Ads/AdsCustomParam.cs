/*
 * Adds ad-targeting values to ad request URLs. The Add methods fill a caller's dictionary with a
 * tracking id, a limit flag, the configured IP address and the language code. The CreateNewUrl
 * methods then merge such a dictionary into the URL's percent-encoded cust_params query value, and
 * the second one also writes advertising id fields as top-level query parameters. No state is kept
 * between calls beyond the injected dependencies.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Communication.Service;
using SyviRen.Core.Setup;
using SyviRen.UI.Core.API;
using SyviRen.UI.Core.API.Ads;
using Cyrodor.UI.Core.API.Logging;
using Cyrodor.UI.Core.API.Service;
using Cyrodor.UI.Core.API.Utils;

namespace SyviRen.UI.Core.Implementation.Ads
{
    public sealed class AdsCustomParam : IAdsCustomParam
    {
        private readonly IAdvertisingInfo advertisingInfo;
        private readonly IAppParamsProvider appParamsProvider;
        private readonly IDeviceId deviceId;

        private readonly AppConfig appConfig;
        private readonly InstanceHolder instanceHolder = new InstanceHolder();
        private const string CUST_PARAMS = "cust_params";

        public AdsCustomParam(IDeviceId deviceId, IAdvertisingInfo advertisingInfo,
            IAppParamsProvider appParamsProvider, AppConfig appConfig)
        {
            this.deviceId = instanceHolder.Hold(deviceId);
            this.advertisingInfo = instanceHolder.Hold(advertisingInfo);
            this.appParamsProvider = instanceHolder.Hold(appParamsProvider);
            this.appConfig = instanceHolder.Hold(appConfig);
        }

        /// <summary>
        /// Falls back to the device id when no advertising id is available, and sets lmt to 1 in
        /// that case; for example, with no ad id and device id "abc" the result is at_id=abc and
        /// lmt=1.
        /// </summary>
        public void AddAdsTrackingId(IDictionary<string, string> customParameters)
        {
            string atId;
            string lmt;
            if (advertisingInfo.AdvertisingIdAvailable)
            {
                atId = advertisingInfo.AdvertisingId;
                lmt = "0";
            }
            else
            {
                atId = deviceId.GetId();
                lmt = "1";
            }

            // An empty id leaves any existing at_id entry untouched, while lmt is written in every
            // case.
            if (!string.IsNullOrEmpty(atId))
            {
                customParameters["at_id"] = atId;
            }

            customParameters["lmt"] = lmt;
        }

        public void AddIpAddress(IDictionary<string, string> customParameters)
        {
            var ip = appConfig.ApplicationConfig.IpAddress;
            if (!string.IsNullOrEmpty(ip))
            {
                customParameters["ip"] = ip;
            }
        }

        public void AddLanguage(IDictionary<string, string> customParameters)
        {
            customParameters["l"] = appParamsProvider.LanguageCode;
        }

        /// <summary>
        /// Returns adsUrl unchanged when there is nothing to add or the URL cannot be parsed.
        /// Otherwise only cust_params changes, and the other query pairs are written back as they
        /// were parsed.
        /// </summary>
        public string CreateNewUrlWithCustomTargetingParameters(string adsUrl,
            IDictionary<string, string> customParameters)
        {
            if (customParameters == null || customParameters.Count == 0)
            {
                return adsUrl;
            }

            UriBuilder uriBuilder;
            try
            {
                uriBuilder = new UriBuilder(adsUrl);
            }
            catch (Exception exc)
            {
                Logs.Warning("CreateNewUrlWithCustomTargetingParameters fails to build Uri:" + adsUrl + " exception:" +
                             exc.Message, "cyrodor_ads");
                return adsUrl;
            }

            var queryTargetingParameters = HttpUtility.ParseQueryString(uriBuilder.Query);
            // A URL without cust_params leaves originalCustParams null, which ModifyCustomParams
            // treats as an empty parameter set.
            queryTargetingParameters.TryGetValue(CUST_PARAMS, out var originalCustParams);
            queryTargetingParameters[CUST_PARAMS] = ModifyCustomParams(originalCustParams, customParameters);

            uriBuilder.Query = GenerateQueryString(queryTargetingParameters);

            return uriBuilder.Uri.ToString();
        }

        /// <summary>
        /// Unlike the method above, this one rebuilds the query even when there are no custom
        /// parameters, because rdid, is_lat and idtype are always written.
        /// </summary>
        public string CreateNewUrlWithCustomParametersAndRdid(string adsUrl,
            IDictionary<string, string> customParameters)
        {
            UriBuilder uriBuilder;
            try
            {
                uriBuilder = new UriBuilder(adsUrl);
            }
            catch (Exception exc)
            {
                Logs.Warning("CreateNewUrlWithCustomTargetingParameters fails to build Uri:" + adsUrl + " exception:" +
                             exc.Message, "cyrodor_ads");
                return adsUrl;
            }

            var queryTargetingParameters = HttpUtility.ParseQueryString(uriBuilder.Query);

            if (customParameters?.Count > 0)
            {
                queryTargetingParameters.TryGetValue(CUST_PARAMS, out var originalCustParams);
                queryTargetingParameters[CUST_PARAMS] = ModifyCustomParams(originalCustParams, customParameters);
            }

            if (advertisingInfo.AdvertisingIdAvailable)
            {
                queryTargetingParameters["rdid"] = advertisingInfo.AdvertisingId;
                queryTargetingParameters["is_lat"] = "0";
            }
            else
            {
                // Without an advertising id, rdid is still sent but empty, and is_lat is set to 1.
                queryTargetingParameters["rdid"] = "";
                queryTargetingParameters["is_lat"] = "1";
            }

            queryTargetingParameters["idtype"] = advertisingInfo.AdvertisingIdType;

            uriBuilder.Query = GenerateQueryString(queryTargetingParameters);

            return uriBuilder.Uri.ToString();
        }

        public void Dispose()
        {
            instanceHolder.Dispose();
        }

        /// <summary>
        /// Decodes the nested cust_params value, merges the new pairs over it and re-encodes the
        /// whole result as one value. For example, "a%3D1" plus {b:2} yields the pairs a=1 and b=2,
        /// which are joined and then escaped together. A key present in both keeps the new value.
        /// </summary>
        private static string ModifyCustomParams(string customParamString, IDictionary<string, string> customParameters)
        {
            if (!string.IsNullOrWhiteSpace(customParamString))
            {
                // The '?' gives the decoded string the same leading mark as UriBuilder.Query,
                // which goes to the same parser.
                customParamString = "?" + Uri.UnescapeDataString(customParamString);
            }

            var queryParameters = HttpUtility.ParseQueryString(customParamString ?? string.Empty);
            foreach (var pair in customParameters)
            {
                queryParameters[pair.Key] = pair.Value;
            }

            customParamString = GenerateQueryString(queryParameters);
            return Uri.EscapeDataString(customParamString);
        }

        /// <summary>
        /// Writes keys and values as they are, with no escaping, joined by '&amp;' in the
        /// dictionary's enumeration order.
        /// </summary>
        private static string GenerateQueryString(IDictionary<string, string> parameters)
        {
            return string.Join("&", parameters.Select(kvp => kvp.Key + "=" + kvp.Value));
        }
    }
}
