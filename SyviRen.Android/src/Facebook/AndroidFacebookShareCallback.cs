/*
 * Passes Facebook SDK share results on to the shared IShareCallback, so cancel, error and success
 * reach cross-platform code. ShareCallback must be set before the SDK reports any result.
 */
using Com.Facebook;
using Com.Facebook.Share;
using Communication.Galaxie;
using Communication.Galaxie.Model;
using SyviRen.Core.Facebook;

namespace SyviRen.Android.Facebook
{
	public class AndroidFacebookShareCallback : Java.Lang.Object, IFacebookCallback
	{
		public IShareCallback ShareCallback { get; set; }

		public void OnCancel()
		{
			ShareCallback.OnCancel();
		}
		public void OnError(FacebookException p0)
		{
			// Every SDK failure is reported as UnknownError, and only the exception message is
			// kept.
			ShareCallback.OnError(new Error
			{
				ErrorType = ErrorType.UnknownError,
				Message = p0.Message
			});
		}
		public void OnSuccess(Java.Lang.Object p0)
		{
			ShareCallback.OnSuccess();
		}
	}
}
