/*
 * Internal contract that asynchronously attaches session data to a request, expires a session by
 * token, and reports whether the session is valid.
 */
using Communication.Galaxie.Request;
using Communication.Galaxie.Model;
using Cyrodor.UI.Core.API.Utils;

namespace Communication.Galaxie
{
	interface ISessionProvider
	{
		void ExpireSession (string token);
		Promise<BaseRequest, Error> InjectSession (BaseRequest request);
		bool IsSessionValid
		{ get; }
	}
}
