/*
 * Log entry holding one error string; ShowLog does nothing.
 */
namespace Communication.ErrorLogger.ErrorLogs
{
    public class LogSearchAdsError:LogInfo
    {

        public string Error { get; set; }

        public override void ShowLog()
        {
        }
    }
}
