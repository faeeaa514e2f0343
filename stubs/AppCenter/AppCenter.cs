// Stand-in for Microsoft App Center (analytics and crash reporting): its package is not served here and there is no service to report to; it keeps what it is told.
using System;
using System.Threading.Tasks;

namespace Microsoft.AppCenter
{
    public enum LogLevel { Verbose = 2, Debug = 3, Info = 4, Warn = 5, Error = 6, Assert = 7, None = 99 }

    public static class AppCenter
    {
        public static LogLevel LogLevel { get; set; } = LogLevel.Assert;

        /// <summary>The services started, in order; a secret is needed to start any.</summary>
        public static Type[] StartedServices { get; private set; } = new Type[0];

        public static void Start(string appSecret, params Type[] services)
        {
            if (string.IsNullOrEmpty(appSecret)) return;
            StartedServices = services;
        }
    }
}

namespace Microsoft.AppCenter.Analytics
{
    public class Analytics
    {
    }
}

namespace Microsoft.AppCenter.Crashes
{
    public class Crashes
    {
        public static bool Enabled { get; private set; }

        public static Task SetEnabledAsync(bool enabled)
        {
            Enabled = enabled;
            return Task.CompletedTask;
        }
    }
}
