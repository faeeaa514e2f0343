/*
 * Log entry holding an error's description, type, failure reason and status code as text; ShowLog
 * does nothing.
 */
namespace Communication.ErrorLogger.ErrorLogs
{
    public class LogAppsFlyerError : LogInfo
    {
        public string Description { get; set; }

        public string ErrorType { get; set; }

        public string FailureReason { get; set; }

        public string StatusCode { get; set; }

        public override void ShowLog()
        {
        }
    }
}
