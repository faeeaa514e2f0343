using SyviRen.Core.Logging;

namespace SyviRen.Core.API.Firebase
{
    /// <summary>
    /// Event logger that sends the app's events to Firebase Analytics.
    /// </summary>
    public interface IFirebaseLogEventLogger : ILogEventLogger
    {
    }
}
