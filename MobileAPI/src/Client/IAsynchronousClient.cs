using System.Threading;
using System.Threading.Tasks;

namespace MobileAPI.Client
{
    /// <summary>
    /// Sends requests to the API and returns their responses without throwing for HTTP errors.
    /// </summary>
    public interface IAsynchronousClient
    {
        Task<ApiResponse<T>> GetAsync<T>(string path, RequestOptions options, IReadableConfiguration configuration = null, CancellationToken cancellationToken = default(CancellationToken));

        Task<ApiResponse<T>> PostAsync<T>(string path, RequestOptions options, IReadableConfiguration configuration = null, CancellationToken cancellationToken = default(CancellationToken));
    }
}
