using System;
using System.Collections.Generic;

namespace SyviRen.Core.Ads
{
	/// <summary>
	/// Interface to add the custom paramater related to Ad and return a true url
	/// that will be used for the Ad.
	/// </summary>
	public interface IAdsCustomParam : IDisposable
	{
		/// <summary>
		/// Creates the new URL with custom targeting parameters.
		/// </summary>
		/// <returns>The new URL with custom targeting parameters.</returns>
		/// <param name="adsUrl">Ads URL.</param>
		/// <param name="customParameters">Custom parameters.</param>
		string CreateNewUrlWithCustomTargetingParameters (string adsUrl, IDictionary<string, string> customParameters);

		/// <summary>
		/// Adds the ads tracking identifier.
		/// </summary>
		/// <param name="customParameters">Custom parameters.</param>
		void AddAdsTrackingId (IDictionary<string, string> customParameters);

		/// <summary>
		/// Adds the ip address.
		/// </summary>
		/// <param name="customParameters">Custom parameters.</param>
		void AddIpAddress (IDictionary<string, string> customParameters);

		/// <summary>
		/// Adds the language.
		/// </summary>
		/// <param name="customParameters">Custom parameters.</param>
		void AddLanguage (IDictionary<string, string> customParameters);

		/// <summary>
		/// Create a new URL with custom parameters and return the new URL.
		/// </summary>
		/// <returns>The new URL with custom parameters and rdid.</returns>
		/// <param name="adsUrl">Ads URL.</param>
		/// <param name="customParameters">Custom parameters.</param>
		string CreateNewUrlWithCustomParametersAndRdid (string adsUrl, IDictionary<string, string> customParameters);
	}
}
