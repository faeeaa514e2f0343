/*
 * Formats second counts as clock-style durations and checks by pattern whether a string is an
 * email address.
 */
namespace Cyrodor.UI.Core.API.Utils
{
    using System;
    using System.Text.RegularExpressions;

    public static class StringUtils
    {
        public static string FormatSecondsToTimeFormat(string durationInSeconds)
        {
            // Null or empty input gives an empty string; anything else goes through int.Parse,
            // which throws FormatException on non-numeric text.
            return string.IsNullOrEmpty(durationInSeconds) ? string.Empty : FormatSecondsToTimeFormat(int.Parse(durationInSeconds));
        }

        public static string FormatSecondsToTimeFormat(int durationInSeconds)
        {
            return FormatSecondsToTimeFormat(TimeSpan.FromSeconds(durationInSeconds));
        }

        public static string FormatSecondsToTimeFormat(TimeSpan duration)
        {
            // One hour or more uses h:mm:ss and less uses m:ss, so 3725 seconds gives 1:02:05 and
            // 125 seconds gives 2:05.
            return string.Format(1.0 <= duration.TotalHours ? @"{0:h\:mm\:ss}" : @"{0:m\:ss}", duration);
        }

        public static bool IsValidEmail(string emailaddress)
        {
            if (emailaddress != null)
            {
                Regex regex = new Regex(@"[a-zA-Z0-9!#$%&'*+/=?^_`{|}~-]+(?:\.[a-zA-Z0-9!#$%&'*+/=?^_`{|}~-]+)*@(?:[a-zA-Z0-9](?:[a-zA-Z0-9-]*[a-zA-Z0-9])?\.)+[a-zA-Z0-9](?:[a-zA-Z0-9-]*[a-zA-Z0-9])?");
                Match match = regex.Match(emailaddress);

                // The pattern is unanchored, so requiring the match to equal the whole input
                // rejects strings with extra text around an address.
                return match.Success && match.Value.Equals(emailaddress);
            }

            return false;
        }
    }
}
