/*
 * Passes the Facebook login SDK's cancel, error and success results to the AndroidFacebookManager
 * in FacebookManager, which must be set before any callback fires.
 */
using Com.Facebook;
using Com.Facebook.Login;
using Java.Lang;

namespace SyviRen.Android.Facebook
{
	public class AndroidFacebookLoginCallback : Object, IFacebookCallback
	{
		public AndroidFacebookManager FacebookManager { get; set; }

		public void OnCancel() =>
			FacebookManager.Cancel();

		public void OnError(FacebookException p0) =>
			FacebookManager.OnError();

		/// <summary>
		/// The SDK's result object is ignored, and the current access token is read instead.
		/// </summary>
		public void OnSuccess(Object p0) =>
			FacebookManager.OnSuccess(AccessToken.CurrentAccessToken);
	}
}
