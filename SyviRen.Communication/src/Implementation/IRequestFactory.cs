using SyviRen.Communication.Implementation.Request;

namespace SyviRen.Communication.Implementation
{
    /// <summary>
    /// Factory interface for managing BaseRequest requests.
    /// </summary>
    internal interface IRequestFactory
    {
        /// <summary>
        /// Get the request based on request type.
        /// </summary>
        /// <returns>The request.</returns>
        /// <param name="type">Request type.</param>
        /// <exception cref="RequestInvalidException">If request is not registered.</exception>
        BaseRequest Get(BaseRequest.RequestType type);
    }
}
