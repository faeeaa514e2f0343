/*
 * Shared communication constants: the Unix epoch as a DateTime, the logging channel name, and two
 * ISO-style date formats, the second adding the UTC offset.
 */
using System;
namespace Communication.Galaxie
{
    public static class CommunicationConstants
    {
        public static readonly DateTime EPOCH_TIME_ZERO = new DateTime(1970, 1, 1);
        public const string LOGGING_CHANNEL = "sk_communication";
        public const string DATETIME_TO_STRING_ISO_FORMATTER = "yyyy-MM-ddTHH:mm:ss";
        public const string DATETIMEUTC_TO_STRING_ISO_FORMATTER = "yyyy-MM-ddTHH:mm:sszzz";
    }
}
