/*
 * Checks and expires a session, and attaches it to a request.
 */
using SyviRen.Communication.Implementation.Request;

namespace SyviRen.Communication.Implementation
{
    internal interface ISessionProvider
    {
        void ExpireSession(string token);
        bool IsSessionValid();
        /// <summary>
        /// Resolves asynchronously through a promise to the request or to an Error.
        /// </summary>
        UI.Core.API.Utils.Promise<BaseRequest, API.Model.Error> InjectSession(BaseRequest request);
    }
}
