// Stand-in for the Facebook SDK (login, app events): there is no Facebook service here; a login answers "cancelled" unless a test names the account that signs in.
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;

namespace Com.Facebook
{
    public class FacebookException : Java.Lang.RuntimeException
    {
        public FacebookException(string message) : base(message) { }
    }

    public interface IFacebookCallback : IJavaObject
    {
        void OnCancel();
        void OnError(FacebookException error);
        void OnSuccess(Java.Lang.Object result);
    }

    public interface ICallbackManager : IJavaObject
    {
        bool OnActivityResult(int requestCode, int resultCode, Intent data);
    }

    public sealed class AccessToken : Java.Lang.Object
    {
        public AccessToken(string token, ICollection<string> permissions)
        {
            Token = token;
            Permissions = permissions;
        }

        public static AccessToken CurrentAccessToken { get; internal set; }

        public string Token { get; }
        public ICollection<string> Permissions { get; }
    }

    public static class CallbackManagerFactory
    {
        public static ICallbackManager Create() => new CallbackManager();
    }

    /// <summary>Hands an activity result with the login request code to the callback registered for it.</summary>
    sealed class CallbackManager : Java.Lang.Object, ICallbackManager
    {
        readonly Dictionary<int, System.Func<int, Intent, bool>> callbacks = new Dictionary<int, System.Func<int, Intent, bool>>();

        internal void Register(int requestCode, System.Func<int, Intent, bool> callback) => callbacks[requestCode] = callback;

        public bool OnActivityResult(int requestCode, int resultCode, Intent data) =>
            callbacks.TryGetValue(requestCode, out var callback) && callback(resultCode, data);
    }
}

namespace Com.Facebook.Login
{
    public sealed class LoginResult : Java.Lang.Object
    {
        public LoginResult(Com.Facebook.AccessToken accessToken) { AccessToken = accessToken; }
        public Com.Facebook.AccessToken AccessToken { get; }
    }

    public sealed class LoginManager : Java.Lang.Object
    {
        internal const int LoginRequestCode = 64206;
        Com.Facebook.AccessToken signingIn;

        public static LoginManager Instance { get; } = new LoginManager();

        /// <summary>The account a login signs in (set by a test); when null, a login is cancelled.</summary>
        public static Com.Facebook.AccessToken AccountToSignIn { get; set; }

        public void RegisterCallback(Com.Facebook.ICallbackManager callbackManager, Com.Facebook.IFacebookCallback callback)
        {
            ((Com.Facebook.CallbackManager)callbackManager).Register(LoginRequestCode, (resultCode, data) =>
            {
                if (resultCode == (int)Result.Ok && signingIn != null)
                {
                    Com.Facebook.AccessToken.CurrentAccessToken = signingIn;
                    callback.OnSuccess(new LoginResult(Com.Facebook.AccessToken.CurrentAccessToken));
                }
                else
                {
                    callback.OnCancel();
                }
                return true;
            });
        }

        /// <summary>The login screen's answer comes back to the activity as an activity result, on the main looper.</summary>
        public void LogInWithReadPermissions(Activity activity, ICollection<string> permissions)
        {
            signingIn = AccountToSignIn;
            new Handler(Looper.MainLooper).Post(() =>
                activity.PerformActivityResult(LoginRequestCode, signingIn != null ? Result.Ok : Result.Canceled, new Intent()));
        }

        public void LogOut() => Com.Facebook.AccessToken.CurrentAccessToken = null;
    }
}

namespace Com.Facebook.Appevents
{
    public static class AppEventsLogger
    {
        public static bool Activated { get; private set; }

        public static void ActivateApp(Application application) => Activated = true;
    }
}

namespace Com.Facebook.Share
{
    public sealed class Sharer
    {
        /// <summary>What a share reports on success.</summary>
        public sealed class Result : Java.Lang.Object
        {
        }
    }
}
