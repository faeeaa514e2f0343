/*
 * Parses a URI query into a key-value dictionary.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Cyrodor.UI.Core.API.Utils
{
	public static class HttpUtility
	{
		public static Dictionary<string, string> ParseQueryString(Uri uri)
		{
			return ParseQueryString(uri.Query);
		}

		public static Dictionary<string, string> ParseQueryString(string query)
		{
			if(!string.IsNullOrEmpty(query))
			{
				// Substring(1) drops the leading '?'. Pieces without exactly one '=' are skipped,
				// so "?a=1&b=2&c" gives a=1 and b=2. Values are not URL-decoded, and a repeated
				// key makes ToDictionary throw ArgumentException.
				return query.Substring(1).Split('&').Select(o => o.Split('=')).Where(items => items.Length == 2).ToDictionary(pair => pair[0], pair => pair[1]);
			}

			return new Dictionary<string, string>();
		}
	}
}
