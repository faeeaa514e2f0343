using SyviRen.Communication.API.Model;

namespace SyviRen.Communication.API
{
    /// <summary>
    /// Provides a method to get the session info
    /// </summary>
    public interface IGetSession
    {
        /// <summary>
        /// Gets the SessionInfo
        /// </summary>
        SessionInfo SessionInfo { get; }
    }
}
