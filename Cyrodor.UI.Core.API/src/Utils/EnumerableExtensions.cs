/*
 * Safe turns a null sequence into an empty one, so callers can iterate without a null check.
 */
using System.Collections.Generic;
using System.Linq;

namespace Cyrodor.UI.Core.API.Utils
{
	public static class EnumerableExtensions
	{
		public static IEnumerable<T> Safe<T>(this IEnumerable<T> source)
		{
			return source ?? Enumerable.Empty<T>();
		}
	}
}
