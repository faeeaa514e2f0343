/*
 * Turns Facebook manager callbacks into two events: a token on success, or a LogOnFailType on
 * failure. The instance registers itself as a login delegate when constructed and unregisters only
 * in Dispose, so it keeps receiving callbacks until disposed. The Command methods only forward to
 * the manager.
 */
using System;

namespace SyviRen.Core.Facebook
{
    public class FacebookLoginManager : IFacebookLoginManager, IFacebookLoginDelegate
    {
        public FacebookLoginManager(IFacebookManager facebookManager)
        {
            this.facebookManager = facebookManager ?? throw new ArgumentNullException(nameof(facebookManager));
            facebookManager.AddLoginDelegate(this);
        }

        /// <summary>
        /// Both events start with a no-op handler, so they can be raised without subscribers.
        /// </summary>
        public event EventHandler<LogOnEventArgs> OnLogOnComplete = (sender, e) => { };

        public event EventHandler<LogOnFailEventArgs> OnLogOnFailed = (sender, e) => { };

        public void CommandLogInFacebook()
        {
            facebookManager.LogIn();
        }

        public void CommandLogOutFacebook()
        {
            facebookManager.Logout();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Errors and cancellations log out before reporting the failure.
        /// </summary>
        public void OnFacebookAuthenticationError()
        {
            facebookManager.Logout();
            OnLogOnFailed(this, new LogOnFailEventArgs(LogOnFailType.Error));
        }

        /// <summary>
        /// A missing email is reported without logging out, unlike the error and cancel paths.
        /// </summary>
        public void OnFacebookAuthenticationWithoutEmail()
        {
            OnLogOnFailed(this, new LogOnFailEventArgs(LogOnFailType.NoEmail));
        }

        public void OnFacebookLoginCancel()
        {
            facebookManager.Logout();
            OnLogOnFailed(this, new LogOnFailEventArgs(LogOnFailType.Cancel));
        }

        public void OnFacebookLogOn(string token)
        {
            OnLogOnComplete(this, new LogOnEventArgs(token));
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                facebookManager.RemoveLoginDelegate(this);
            }
        }

        private readonly IFacebookManager facebookManager;
    }
}
