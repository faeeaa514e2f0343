/*
 * Converts between DateTime values and offsets from the Unix epoch in UTC.
 */
namespace Cyrodor.UI.Core.API.Utils.Time
{
    using System;

    public static class DateTimeUtils
    {
        static readonly DateTime Jan1st1970 = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        public static DateTime GetDateTimeFromUnixEpochTimeSpan(TimeSpan timeSpan)
        {
            return Jan1st1970 + timeSpan;
        }

        public static TimeSpan GetUnixEpochUTC(DateTime date)
        {
            // Subtraction ignores DateTimeKind, so the date must already be in UTC for the result
            // to be a true epoch offset.
            return date - Jan1st1970;
        }
    }
}
