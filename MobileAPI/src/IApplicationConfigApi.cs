using System.Threading;
using System.Threading.Tasks;
using MobileAPI.Client;
using MobileAPI.Model;

namespace MobileAPI.Api
{
    /// <summary>
    /// Application config endpoint.
    /// </summary>
    public interface IApplicationConfigApi : IApplicationConfigApiAsync
    {
    }

    /// <summary>
    /// Application config endpoint, asynchronous calls.
    /// </summary>
    public interface IApplicationConfigApiAsync : IApiAccessor
    {
        /// <summary>
        /// The application config values.
        /// </summary>
        /// <exception cref="ApiException">Thrown when the call fails.</exception>
        Task<ApplicationConfig> ApiApplicationConfigGetAsync(string apiVersion = null, string correlationId = null, CancellationToken cancellationToken = default(CancellationToken));
    }
}
