using Cyrodor.UI.Core.API.Utils;

namespace Communication.ErrorLogger
{
    /// <summary>
    /// Marker service interface for resolving the logger.
    /// </summary>
    public partial interface IPhoenixLogger : IService
    {
    }
}
