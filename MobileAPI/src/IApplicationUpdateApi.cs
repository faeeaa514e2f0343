using MobileAPI.Client;

namespace MobileAPI.Api
{
    /// <summary>
    /// Version check endpoint.
    /// </summary>
    public interface IApplicationUpdateApi : IApplicationUpdateApiAsync
    {
    }

    /// <summary>
    /// Version check endpoint, asynchronous calls.
    /// </summary>
    public interface IApplicationUpdateApiAsync : IApiAccessor
    {
    }
}
