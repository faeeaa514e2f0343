/*
 * Converts exceptions raised by request code into Model.Error values. Each Model.Error carries a
 * LogErrorInfo, and its message is that info's detail string. An ApiException becomes an SSL error
 * only when its status code equals the custom SSL-certificate code. Any other exception has its
 * InnerException chain searched for the first link detected as SSL. When one is found, that link
 * replaces the outer exception in the report.
 */
using Communication.ErrorLogger.ErrorLogs;
using MobileAPI.Client;
using System;
using Communication.Exceptions;
using Communication.Galaxie.Model;

namespace Communication.Galaxie
{
    public static class ErrorHelper
    {
        public static Model.Error FromApiException(ApiException exception, string requestPath)
        {
            var logErrorInfo = new LogErrorInfo()
            {
                CorrelationID = exception.CorrelationId,
                Message = string.Format("StatusCode:{0}\n{1}", exception.ErrorCode, exception.Message),
                ErrorType = LogErrorType.MobileApiError,
                RequestPath = requestPath
            };
            var error = new Model.Error()
            {
                ErrorType = (exception.ErrorCode == HttpStatusCustomCode.SSLCertificateError) ? ErrorType.SSLError : ErrorType.HttpRequestFailed,
                Message = logErrorInfo.GetErrorDetailString(),
                LogErrorInfo = logErrorInfo
            };

            return error;
        }

        public static Model.Error FromException(Exception exception, string requestPath)
        {
            bool isSSLException = false;
            var sslException = GetSSLException(exception);
            // When a link deeper in the chain is detected as SSL, its message and stack trace are
            // logged instead of the outer wrapper's. The error type also becomes SSLError.
            if (sslException != null)
            {
                isSSLException = true;
                exception = sslException;
            }

            var logErrorInfo = new LogErrorInfo()
            {
                CorrelationID = "-",
                Message = exception.Message,
                Info = exception.StackTrace ?? "",
                ErrorType = LogErrorType.MobileApiException,
                RequestPath = requestPath
            };
            var error = new Model.Error()
            {
                ErrorType = isSSLException ? ErrorType.SSLError : ErrorType.HttpRequestFailed,
                Message = logErrorInfo.GetErrorDetailString(),
                LogErrorInfo = logErrorInfo
            };
            return error;
        }
        
        /// <summary>
        /// Walks from the given exception inward through InnerException and returns the first link
        /// that SSLErrorDetection flags. It returns null when no link is flagged or when the
        /// argument itself is null.
        /// </summary>
        public static Exception GetSSLException(Exception exception)
        {
            while (exception != null)
            {
                if (SSLErrorDetection.IsSSLError(exception))
                {
                    return exception;
                }

                exception = exception.InnerException;
            }

            return null;
        }
    }
}
