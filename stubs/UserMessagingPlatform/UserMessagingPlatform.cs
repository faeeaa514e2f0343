// Stand-in for the Google User Messaging Platform (ads consent): there is no consent service here; no form is required, so each request succeeds (unless a test sets UpdateError) and each form closes at once with no error.
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;

namespace Xamarin.Google.UserMesssagingPlatform
{
    public enum ConsentInformationPrivacyOptionsRequirementStatus { Unknown, NotRequired, Required }

    public sealed class FormError : Java.Lang.Object
    {
        public FormError(int errorCode, string message) { ErrorCode = errorCode; Message = message; }

        public int ErrorCode { get; }
        public string Message { get; }
    }

    public sealed class ConsentRequestParameters : Java.Lang.Object
    {
        public sealed class Builder : Java.Lang.Object
        {
            public ConsentRequestParameters Build() => new ConsentRequestParameters();
        }
    }

    public interface IConsentFormOnConsentFormDismissedListener : IJavaObject
    {
        void OnConsentFormDismissed(FormError formError);
    }

    public interface IConsentInformationOnConsentInfoUpdateSuccessListener : IJavaObject
    {
        void OnConsentInfoUpdateSuccess();
    }

    public interface IConsentInformationOnConsentInfoUpdateFailureListener : IJavaObject
    {
        void OnConsentInfoUpdateFailure(FormError formError);
    }

    public interface IConsentInformation : IJavaObject
    {
        ConsentInformationPrivacyOptionsRequirementStatus PrivacyOptionsRequirementStatus { get; }

        void RequestConsentInfoUpdate(Activity activity, ConsentRequestParameters parameters,
            IConsentInformationOnConsentInfoUpdateSuccessListener onSuccess,
            IConsentInformationOnConsentInfoUpdateFailureListener onFailure);
    }

    public static class UserMessagingPlatform
    {
        static readonly ConsentInformation information = new ConsentInformation();

        /// <summary>The error a consent info update fails with (set by a test); when null, each update succeeds.</summary>
        public static FormError UpdateError { get; set; }

        public static IConsentInformation GetConsentInformation(Context context) => information;

        /// <summary>No form is required: the listener hears, on the main looper, that it was dismissed.</summary>
        public static void LoadAndShowConsentFormIfRequired(Activity activity, IConsentFormOnConsentFormDismissedListener listener) =>
            Post(() => listener.OnConsentFormDismissed(null));

        /// <summary>
        /// Unlike the real platform, which shows the privacy options form first, this stub shows no
        /// form and only calls the listener with a null error on the main looper.
        /// </summary>
        public static void ShowPrivacyOptionsForm(Activity activity, IConsentFormOnConsentFormDismissedListener listener) =>
            Post(() => listener.OnConsentFormDismissed(null));

        static void Post(System.Action action) => new Handler(Looper.MainLooper).Post(action);

        sealed class ConsentInformation : Java.Lang.Object, IConsentInformation
        {
            public ConsentInformationPrivacyOptionsRequirementStatus PrivacyOptionsRequirementStatus { get; private set; } =
                ConsentInformationPrivacyOptionsRequirementStatus.Unknown;

            public void RequestConsentInfoUpdate(Activity activity, ConsentRequestParameters parameters,
                IConsentInformationOnConsentInfoUpdateSuccessListener onSuccess,
                IConsentInformationOnConsentInfoUpdateFailureListener onFailure)
            {
                Post(() =>
                {
                    if (UpdateError != null)
                    {
                        onFailure.OnConsentInfoUpdateFailure(UpdateError);
                        return;
                    }
                    // Here the status becomes NotRequired after each successful update, whatever
                    // activity or parameters are passed; the real platform takes it from the
                    // consent service's answer.
                    PrivacyOptionsRequirementStatus = ConsentInformationPrivacyOptionsRequirementStatus.NotRequired;
                    onSuccess.OnConsentInfoUpdateSuccess();
                });
            }
        }
    }
}
