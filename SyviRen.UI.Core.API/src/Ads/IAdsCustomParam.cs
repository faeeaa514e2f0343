/*
 * Builds ad request URLs that carry custom targeting values, and adds tracking id, language and IP
 * address entries to a parameter dictionary. The Add methods return nothing and change the
 * dictionary passed in.
 */
using System;
using System.Collections.Generic;

namespace SyviRen.UI.Core.API.Ads
{
	public interface IAdsCustomParam : IDisposable
	{
		string CreateNewUrlWithCustomTargetingParameters(string adsUrl, IDictionary<string, string> customParameters);
        string CreateNewUrlWithCustomParametersAndRdid(string adsUrl, IDictionary<string, string> customParameters);
		void AddAdsTrackingId(IDictionary<string, string> customParameters);
		void AddLanguage(IDictionary<string, string> customParameters);
		void AddIpAddress(IDictionary<string, string> customParameters);
	}
}
