using System;

namespace MobileAPI.Client
{
    /// <summary>
    /// Returns the exception a call must throw for its response, or null when it succeeded.
    /// </summary>
    /// <param name="methodName">Name of the API method that was called.</param>
    /// <param name="response">The call's response.</param>
    public delegate Exception ExceptionFactory(string methodName, IApiResponse response);
}
