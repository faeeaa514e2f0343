/*
 * Log entry holding an error text and stack trace, logged under a name the caller passes in.
 */
using MobileAPI.Model;

namespace Communication.ErrorLogger.ErrorLogs
{
    public class BasePhoenixError : LogInfo
    {
        public BasePhoenixError(string name) : base(name)
        {
        }

        public string Error { get; set; }

        public string StackTrace { get; set; }

        public override void ShowLog()
        {
        }
    }
}
