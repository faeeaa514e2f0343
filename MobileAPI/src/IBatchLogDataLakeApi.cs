using MobileAPI.Client;

namespace MobileAPI.Api
{
    /// <summary>
    /// Batch log endpoint of the data lake.
    /// </summary>
    public interface IBatchLogDataLakeApi : IBatchLogDataLakeApiAsync
    {
    }

    /// <summary>
    /// Batch log endpoint of the data lake, asynchronous calls.
    /// </summary>
    public interface IBatchLogDataLakeApiAsync : IApiAccessor
    {
    }
}
