/*
 * Holds the settings for an HTTP client: a base address, an optional authentication header, a
 * ten-second default timeout and default headers.
 */
using System;
using System.Collections.Immutable;
using System.Net.Http.Headers;

namespace Cyrodor.UI.Core.API.Network {
	public class DefaultHttpClientSetup {
		public DefaultHttpClientSetup(string baseUrl) {
			BaseUri = new Uri(baseUrl);
		}

		/// <summary>
		/// Leaves BaseUri null, since that property has only a getter.
		/// </summary>
		public DefaultHttpClientSetup() { }

		public Uri BaseUri { get; }

		public AuthenticationHeaderValue Authentication { get; set; }

		public TimeSpan Timeout { get; set; } = TimeSpan.FromSeconds(10);

		public ImmutableDictionary<string, string> DefaultHeaders { get; set; }
	}
}
