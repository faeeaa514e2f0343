/*
 * Declares a Facebook login manager with login and logout commands whose outcomes arrive as
 * events, OnLogOnComplete for success and OnLogOnFailed for failure. LogOnFailType lists three
 * failure kinds.
 */
using System;

namespace SyviRen.Core.Facebook
{
    public enum LogOnFailType
    {
        Error,
        NoEmail,
        Cancel,
    }

    public interface IFacebookLoginManager
    {
        event EventHandler<LogOnEventArgs> OnLogOnComplete;
        event EventHandler<LogOnFailEventArgs> OnLogOnFailed;

        void CommandLogInFacebook();

        void CommandLogOutFacebook();
    }
}
