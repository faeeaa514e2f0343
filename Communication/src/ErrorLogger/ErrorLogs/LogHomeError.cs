/*
 * Log entry holding one error string, named after its type.
 */
namespace Communication.ErrorLogger.ErrorLogs
{
    public class LogHomeError : LogInfo
    {
        public string Error { get; set; }

        public override void ShowLog()
        {
        }
    }
}
