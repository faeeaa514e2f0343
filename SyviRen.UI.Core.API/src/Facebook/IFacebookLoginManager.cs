/*
 * Declares Facebook login and logout commands. Completion and failure are reported through
 * separate EventHandler events.
 */
using Cyrodor.UI.Core.API.Application;
using System;


namespace SyviRen.UI.Core.API.Facebook
{
    public interface IFacebookLoginManager
    {
        event EventHandler<LogOnEventArgs> OnLogOnComplete;
        event EventHandler<LogOnFailEventArgs> OnLogOnFailed;
        void CommandLogInFacebook();
        void CommandLogOutFacebook();
    }
}
