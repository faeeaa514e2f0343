/*
 * Exposes the current session token, its validity and SessionInfo, plus events for log-off and
 * refresh; AppServerFactory reads SessionInfo for each batch log call.
 */
using System;
using Communication.Galaxie.Model;
using MobileAPI.Model;

namespace Communication.Galaxie
{
    public interface IGetSession
    {
        string SessionToken { get; }

        bool IsSessionValid { get; }

        SessionInfo SessionInfo { get; }

        event Action OnSessionLogOff;
        event Action<Session> OnSessionRefreshed;
    }
}
