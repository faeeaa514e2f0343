/*
 * Holds shared date format patterns, the logging channel name and the 1970-01-01 epoch date.
 */
using System;
namespace SyviRen.Communication.API
{
	public static class CommunicationConstants
	{
		public const string DATETIME_TO_STRING_ISO_FORMATTER = "yyyy-MM-ddTHH:mm:ss";
		/// <summary>
		/// The zzz part appends the UTC offset, such as +02:00.
		/// </summary>
		public const string DATETIMEUTC_TO_STRING_ISO_FORMATTER = "yyyy-MM-ddTHH:mm:sszzz";

		public const string LOGGING_CHANNEL = "sk_communication";

		public static readonly DateTime EPOCH_TIME_ZERO = new DateTime(1970, 1, 1);
	}
}
