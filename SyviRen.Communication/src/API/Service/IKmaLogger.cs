using SyviRen.Communication.API.KmaLogs;
using System.Threading.Tasks;

namespace SyviRen.Communication.API.Service
{
    /// <summary>
    /// KMA logger interface defining functionality for Karaoke to log events.
    /// </summary>
    /// <remarks>
    /// All methods should convert the data into DataLakeLog objects. They should then queue these to send to the data lake server.
    /// </remarks>
    public interface IKmaLogger
    {
        /// <summary>
        /// Queues log events for sending peridocially to the server.
        /// </summary>
        /// <param name="dataLakeLog">Data lake log request data.</param>
        /// <returns>Bool from promise resolution.</returns>
        Task<bool> QueueLog(DataLakeLog dataLakeLog);
    }
}
