/*
 * Carries an error's type, message and LogErrorInfo record; being a DataModel, it also holds the
 * internal SessionId.
 */
using Communication.ErrorLogger.ErrorLogs;

namespace Communication.Galaxie.Model
{
    public class Error : DataModel
    {
        public ErrorType ErrorType
        {
            get;
            set;
        }

        public string Message
        {
            get;
            set;
        }

        public LogErrorInfo LogErrorInfo {
            get;
            set;
        }
    }
}
