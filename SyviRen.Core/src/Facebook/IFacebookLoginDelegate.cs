/*
 * Declares the callbacks for the outcome of a Facebook login: error, missing email, cancel, or
 * success with a token.
 */
namespace SyviRen.Core.Facebook
{
    public interface IFacebookLoginDelegate
    {
        void OnFacebookAuthenticationError();

        void OnFacebookAuthenticationWithoutEmail();

        void OnFacebookLoginCancel();

        void OnFacebookLogOn(string token);
    }
}
