/*
 * Static logging front end that forwards each call, with its channel, to the ILogsImpl obtained
 * from the service locator. The default channel is the empty string. Overloads that take a
 * Func<string> pass the function on unevaluated, so the implementation can skip building a message
 * that would be filtered out.
 */
using Cyrodor.UI.Core.API.Service;
using System;

namespace Cyrodor.UI.Core.API.Logging
{
    public static class Logs
    {
        public static void Critical(string message, string channel = "")
        {
            LOGGER.Critical(message, channel);
        }

        public static void Critical(Func<string> messageFunction, string channel = "")
        {
            LOGGER.Critical(messageFunction, channel);
        }

        /// <summary>
        /// Milliseconds since DateTime's zero point on the local clock; only the difference between
        /// two calls is meaningful, as in Profiler.
        /// </summary>
        public static long CurrentTime()
        {
            return DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond;
        }

        public static void Debug(string message, string channel = "")
        {
            LOGGER.Debug(message, channel);
        }

        public static void Debug(Func<string> messageFunction, string channel = "")
        {
            LOGGER.Debug(messageFunction, channel);
        }

        public static void Error(string message, string channel = "")
        {
            LOGGER.Error(message, channel);
        }

        public static void Error(Func<string> messageFunction, string channel = "")
        {
            LOGGER.Error(messageFunction, channel);
        }

        /// <summary>
        /// True when every bit of value is set in field: with field Name | Level, HasValue(Level)
        /// is true and HasValue(Time) is false.
        /// </summary>
        public static bool HasValue(this Prefixes field, Prefixes value)
        {
            return (field & value) == value;
        }

        public static void Info(string message, string channel = "")
        {
            LOGGER.Info(message, channel);
        }

        public static void Info(Func<string> messageFunction, string channel = "")
        {
            LOGGER.Info(messageFunction, channel);
        }

        public static void SetLevel(Level level, string channel)
        {
            LOGGER.SetLevel(level, channel);
        }

        public static void SetVerbose(Prefixes prefixes, string channel)
        {
            LOGGER.SetVerbose(prefixes, channel);
        }

        public static void SetWriter(Action<string> writerDelegate)
        {
            LOGGER.SetWriter(writerDelegate);
        }

        public static void Warning(string message, string channel = "")
        {
            LOGGER.Warning(message, channel);
        }

        public static void Warning(Func<string> messageFunction, string channel = "")
        {
            LOGGER.Warning(messageFunction, channel);
        }

        /// <summary>
        /// Resolved lazily on first use and then cached; if the locator returns null, the lookup is
        /// repeated on the next call.
        /// </summary>
        private static ILogsImpl LOGGER => _loggerImp ?? (_loggerImp = ServiceLocator.GetService<ILogsImpl>());

        private static ILogsImpl _loggerImp;
    }
}
