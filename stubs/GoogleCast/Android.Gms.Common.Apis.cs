// Stand-in for Google Play services (Android.Gms.Common.Apis): the Cast device and its services are not here.
using System;

namespace Android.Gms.Common.Apis
{
    public class Statuses : Java.Lang.Object
    {
        public Statuses(int statusCode) { StatusCode = statusCode; }

        public int StatusCode { get; }
    }

    /// <summary>
    /// The result of a request to the device; Status is raised once the device has answered.
    /// </summary>
    public class PendingResult : Java.Lang.Object
    {
        public event EventHandler<StatusEventArgs> Status;

        public class StatusEventArgs : EventArgs
        {
            public StatusEventArgs(Statuses p0) { P0 = p0; }

            public Statuses P0 { get; }
        }
    }
}
