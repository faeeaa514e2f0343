using Newtonsoft.Json.Linq;
using SyviRen.Communication.API.KmaUpdater;
using SyviRen.Communication.Implementation.Service;
using System.Threading.Tasks;

namespace SyviRen.Communication.API.Service
{
    /// <summary>
    /// KMA communicator interfaceis used for fetching any document from the KMA server.
    /// </summary>
    public interface IKmaCommunicator
    {
        /// <summary>
        /// Sends Request data.
        /// </summary>
        /// <returns>The request.</returns>
        /// <param name="requestData">Request data.</param>   
        Task<bool> SendRequest(KmaRequestData requestData);

        /// <summary>
        /// Request to Update URLs from the KMA document.
        /// </summary>
        /// <param name="product">Karaoke product version.</param>
        /// <returns>Karaoke version update.</returns>
        Task<JObject> KaraokeVersionUpdate(KaraokeProductVersion product);
    }
}
