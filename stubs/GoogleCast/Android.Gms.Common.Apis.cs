// Stand-in for Google Play services (Android.Gms.Common.Apis): the result of a request to the Cast device.
using System;

namespace Android.Gms.Common.Apis
{
    public class Statuses : Java.Lang.Object
    {
        public Statuses(int statusCode) { StatusCode = statusCode; }

        public int StatusCode { get; }
    }

    /// <summary>
    /// The result of a request to the device. The stand-in device answers at once, so a handler
    /// added to Status is called with the answer right away.
    /// </summary>
    public class PendingResult : Java.Lang.Object
    {
        /// <summary>The status codes the app reads as success and as a failure.</summary>
        internal const int Success = 0, Failed = 2100;

        private readonly Statuses result;

        internal PendingResult(int statusCode) { result = new Statuses(statusCode); }

        public event EventHandler<StatusEventArgs> Status
        {
            add => value?.Invoke(this, new StatusEventArgs(result));
            remove { }
        }

        public class StatusEventArgs : EventArgs
        {
            public StatusEventArgs(Statuses p0) { P0 = p0; }

            public Statuses P0 { get; }
        }
    }
}
