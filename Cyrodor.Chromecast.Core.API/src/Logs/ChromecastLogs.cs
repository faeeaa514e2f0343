/*
 * Routes Cast log messages to the shared Cyrodor logger at critical, debug, error, info and
 * warning levels, and tags every message with one channel name. Each level has two overloads: one
 * takes a finished string, the other a function that returns the message and is passed on to the
 * logger unchanged. None of the methods keeps any state.
 */
using System;
using System.Diagnostics;
using Cyrodor.UI.Core.API.Logging;

namespace Cyrodor.Chromecast.Core.API.Logs {
    public static class ChromecastLogs {
        /// <summary>
        /// Channel name given to the logger on every call. Changing it changes how this module's
        /// messages are grouped or filtered by the logger.
        /// </summary>
        public const string CHANNEL = "cyrodor_cast";

        public static void LogCritical(string message) {
            Cyrodor.UI.Core.API.Logging.Logs.Critical(message, CHANNEL);
        }

        public static void LogCritical(Func<string> messageFunction) {
            Cyrodor.UI.Core.API.Logging.Logs.Critical(messageFunction, CHANNEL);
        }


        /// <summary>
        /// Because of the Conditional attribute, calls to either LogDebug overload are dropped from
        /// calling code built without DEBUG, and their arguments are not evaluated there. Code with
        /// side effects should not go inside those arguments.
        /// </summary>
        [Conditional("DEBUG")]
        public static void LogDebug(string message) {
            Cyrodor.UI.Core.API.Logging.Logs.Debug(message, CHANNEL);
        }

        [Conditional("DEBUG")]
        public static void LogDebug(Func<string> messageFunction) {
            Cyrodor.UI.Core.API.Logging.Logs.Debug(messageFunction, CHANNEL);
        }

        public static void LogError(string message) {
            Cyrodor.UI.Core.API.Logging.Logs.Error(message, CHANNEL);
        }

        public static void LogError(Func<string> messageFunction) {
            Cyrodor.UI.Core.API.Logging.Logs.Error(messageFunction, CHANNEL);
        }

        public static void LogInfo(string message) {
            Cyrodor.UI.Core.API.Logging.Logs.Info(message, CHANNEL);
        }

        public static void LogInfo(Func<string> messageFunction) {
            Cyrodor.UI.Core.API.Logging.Logs.Info(messageFunction, CHANNEL);
        }

        public static void LogWarning(string message) {
            Cyrodor.UI.Core.API.Logging.Logs.Warning(message, CHANNEL);
        }

        public static void LogWarning(Func<string> messageFunction) {
            Cyrodor.UI.Core.API.Logging.Logs.Warning(messageFunction, CHANNEL);
        }
    }
}
