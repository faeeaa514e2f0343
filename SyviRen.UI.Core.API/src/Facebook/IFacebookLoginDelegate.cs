/*
 * Declares the callbacks for a Facebook login outcome: error, missing email, cancel, or log-on
 * with a token.
 */
#nullable enable

using Cyrodor.UI.Core.API.Application;


namespace SyviRen.UI.Core.API.Facebook
{
    public interface IFacebookLoginDelegate
    {
        void OnFacebookAuthenticationError();
        void OnFacebookAuthenticationWithoutEmail();
        void OnFacebookLogOn(string token);
        void OnFacebookLoginCancel();
    }
}
