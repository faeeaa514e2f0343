/*
 * Copy of a LogErrorInfo whose LogName becomes "LogInitErrorInfo".
 */
namespace Communication.ErrorLogger.ErrorLogs
{
    public class LogInitErrorInfo : LogErrorInfo
    {
        public LogInitErrorInfo(LogErrorInfo copy) : base(copy)
        {
        }
    }
}
