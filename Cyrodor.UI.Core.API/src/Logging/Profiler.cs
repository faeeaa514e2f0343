/*
 * Measures how many milliseconds a block takes. The start time is taken at construction. On
 * disposal, typically at the end of a using block, it logs "message: Nms" at Debug level on the
 * Profiler channel.
 */
using System;

namespace Cyrodor.UI.Core.API.Logging
{
    public class Profiler : IDisposable
    {
        public const string PROFILER_CHANNEL = "Profiler";

        /// <summary>
        /// Internal and assignable, so code in the assembly can swap the clock used for both
        /// timestamps.
        /// </summary>
        internal static Func<long> TimeStampFunction = () => Logs.CurrentTime();

        public Profiler(string m)
        {
            startTime = TimeStampFunction();
            message = m;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                long stopTime = TimeStampFunction();
                // With LogsImpl's default Warning level, this Debug line is dropped unless the
                // Profiler channel's level is lowered.
                Logs.Debug(message + ": " + (stopTime - startTime) + "ms", PROFILER_CHANNEL);
            }
        }

        private readonly string message;
        private readonly long startTime;
    }
}
