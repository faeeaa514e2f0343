/*
 * Error log entry that carries a correlation ID, error type, message, request path and data, and
 * free-form info, and formats them into text. GetErrorDetailString prepends the ID and a timestamp
 * to GetErrorMessage, and the subclasses reuse the copy constructor to relabel an existing entry.
 */
using System;
using System.Globalization;

namespace Communication.ErrorLogger.ErrorLogs
{
    public class LogErrorInfo : LogInfo
    {
        public LogErrorInfo()
        {
        }

        /// <summary>
        /// Copies only these six values; LogName comes from the base constructor, so a copy made
        /// through a subclass gets that subclass's name.
        /// </summary>
        public LogErrorInfo(LogErrorInfo copy)
        {
            CorrelationID = copy.CorrelationID;
            ErrorType = copy.ErrorType;
            Info = copy.Info;
            Message = copy.Message;
            RequestData = copy.RequestData;
            RequestPath = copy.RequestPath;
        }

        public string CorrelationID { get; set; }
        public LogErrorType ErrorType { get; set; }
        public string Info { get; set; }
        public string Message { get; set; }
        public object RequestData { get; set; }
        public string RequestPath { get; set; }

        public string GetErrorDetailString()
        {
            return "ID: " + CorrelationID + "\n" +
                   DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss zzz", CultureInfo.InvariantCulture) + "\n" +
                   GetErrorMessage();
        }

        public string GetErrorMessage()
        {
            // Info is cut to its first 300 characters, so a 1,000-character Info shows only 300; a
            // null Info stays null.
            var infoText = (Info != null && Info.Length > 300) ? Info.Substring(0, 300) : Info;

            return Message + "\n" +
                   "Request:" + RequestPath + "\n" +
                   infoText;
        }

        public override void ShowLog()
        {
        }
    }
}
