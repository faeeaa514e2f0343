/*
 * Error log copied from a LogErrorInfo and logged under its own type name.
 */
namespace Communication.ErrorLogger.ErrorLogs
{
    public class LogBatchErrorInfo : LogErrorInfo
    {
        public LogBatchErrorInfo(LogErrorInfo copy) : base(copy)
        {
        }
    }
}
