using System;
using System.Globalization;
using System.Linq;

namespace MobileAPI.Client
{
    /// <summary>
    /// Helpers the API classes use to fill request headers.
    /// </summary>
    public static class ClientUtils
    {
        private const string JSON = "application/json";

        /// <summary>
        /// "application/json" when offered, else the first type; null when none is offered.
        /// </summary>
        public static string SelectHeaderContentType(string[] contentTypes)
        {
            if (contentTypes.Length == 0)
                return null;
            return contentTypes.Contains(JSON, StringComparer.OrdinalIgnoreCase) ? JSON : contentTypes[0];
        }

        /// <summary>
        /// "application/json" when accepted, else all types joined; null when none is given.
        /// </summary>
        public static string SelectHeaderAccept(string[] accepts)
        {
            if (accepts.Length == 0)
                return null;
            return accepts.Contains(JSON, StringComparer.OrdinalIgnoreCase) ? JSON : string.Join(",", accepts);
        }

        /// <summary>
        /// The value as header text, in the invariant culture.
        /// </summary>
        public static string ParameterToString(object obj, IReadableConfiguration configuration)
        {
            return Convert.ToString(obj, CultureInfo.InvariantCulture);
        }
    }
}
