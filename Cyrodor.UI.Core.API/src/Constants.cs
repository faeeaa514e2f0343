/*
 * Holds shared constants: a date-time format pattern and intent request codes.
 */
namespace Cyrodor.UI.Core.API
{
    public static class Constants
    {
        public const string DATETIME_TO_STRING_ISO_FORMATTER = "yyyy-MM-ddTHH:mm:ss";

        public enum IntentRequestCode 
        {
            Alarm,
            Share,
            SendEmail = 1015,
        }
    }
}
