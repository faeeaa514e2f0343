/*
 * Wraps the User Messaging Platform consent flow for ads behind IAdsConsentManager. Initialize
 * stores a callback and requests a consent info update for the current activity. On success, the
 * update listener loads and shows the consent form if required. The dismissal and failure
 * listeners both run one shared closure, which invokes the stored callback and refreshes
 * CanChangeConsent. ShowConsentForm opens the privacy options form instead and uses the same
 * closure; if Initialize has not run, that closure only refreshes CanChangeConsent.
 */
using System;
using Android.App;
using Android.Content;
using Android.Runtime;
using Java.Interop;
using SyviRen.Core.Ads;
using Cyrodor.UI.Android.API.Service;
using Xamarin.Google.UserMesssagingPlatform;

namespace SyviRen.Android.Ads;

/// <summary>
/// Runs the consent flow, then calls the initialize action once a consent form is dismissed or none
/// is needed, or the consent info update fails.
/// </summary>
public class AdsConsentManagerAndroid : IAdsConsentManager, IDisposable
{
    /// <summary>
    /// Adapts a .NET action to the Java dismissal callback. The form error is ignored, so
    /// initialization goes ahead whether or not the form reported an error.
    /// </summary>
    private sealed class OnConsentFormDismissedListener : Java.Lang.Object, IConsentFormOnConsentFormDismissedListener, IJavaObject, IDisposable, IJavaPeerable
    {
        private readonly Action initialize;

        public OnConsentFormDismissedListener(Action initialize)
        {
            this.initialize = initialize;
        }

        public void OnConsentFormDismissed(FormError formError)
        {
            initialize.Invoke();
        }
    }

    private sealed class OnConsentInfoUpdateFailureListener : Java.Lang.Object, IConsentInformationOnConsentInfoUpdateFailureListener, IJavaObject, IDisposable, IJavaPeerable
    {
        private readonly Action initialize;

        public OnConsentInfoUpdateFailureListener(Action initialize)
        {
            this.initialize = initialize;
        }

        /// <summary>
        /// A failed update (e.g. no network) does not block initialization either.
        /// </summary>
        public void OnConsentInfoUpdateFailure(FormError formError)
        {
            initialize.Invoke();
        }
    }

    /// <summary>
    /// Chains the second step of the flow. Once consent info is updated, it asks the platform to
    /// show the consent form only when required, and passes on the same initialize action to run on
    /// dismissal.
    /// </summary>
    private sealed class OnConsentInfoUpdateSuccessListener : Java.Lang.Object, IConsentInformationOnConsentInfoUpdateSuccessListener, IJavaObject, IDisposable, IJavaPeerable
    {
        private readonly Activity activity;

        private readonly Action initialize;

        public OnConsentInfoUpdateSuccessListener(Activity activity, Action initialize)
        {
            this.activity = activity;
            this.initialize = initialize;
        }

        public void OnConsentInfoUpdateSuccess()
        {
            UserMessagingPlatform.LoadAndShowConsentFormIfRequired(activity, new OnConsentFormDismissedListener(initialize));
        }
    }

    private readonly IActivityService activityService;

    /// <summary>
    /// Set by Initialize and read lazily by the closure built in ShowConsentForm, so a listener
    /// uses whatever value is stored at the moment it fires.
    /// </summary>
    private Action? initializeAction;

    /// <summary>
    /// True when the platform reports that a privacy options entry point is required, which is when
    /// ShowConsentForm is worth offering. It is set before the update request and set again after
    /// each completed flow.
    /// </summary>
    public bool CanChangeConsent { get; private set; }

    public AdsConsentManagerAndroid(IActivityService activityService)
    {
        this.activityService = activityService ?? throw new ArgumentNullException("activityService");
    }

    public void Dispose()
    {
    }

    public void Initialize(Action action)
    {
        initializeAction = action;
        ShowConsentForm(fromOptions: false);
    }

    public void ShowConsentForm()
    {
        ShowConsentForm(fromOptions: true);
    }

    private void ShowConsentForm(bool fromOptions)
    {
        IConsentInformation consentInformation = UserMessagingPlatform.GetConsentInformation(activityService.Activity);
        // Captures consentInformation so the requirement status is read again after the flow, when
        // the update or the form may have changed it.
        Action initialize = delegate
        {
            initializeAction?.Invoke();
            CanChangeConsent = consentInformation.PrivacyOptionsRequirementStatus == ConsentInformationPrivacyOptionsRequirementStatus.Required;
        };
        if (fromOptions)
        {
            // The options path skips the info update. On dismissal it invokes the stored
            // initialize action again, besides refreshing the flag.
            UserMessagingPlatform.ShowPrivacyOptionsForm(activityService.Activity, new OnConsentFormDismissedListener(initialize));
            return;
        }
        // Read before the update finishes, so this reflects what the consent information holds
        // right now; the closure overwrites it once the flow completes.
        CanChangeConsent = consentInformation.PrivacyOptionsRequirementStatus == ConsentInformationPrivacyOptionsRequirementStatus.Required;
        // Default request parameters, with no extra settings added to the builder.
        ConsentRequestParameters p = new ConsentRequestParameters.Builder().Build();
        consentInformation.RequestConsentInfoUpdate(activityService.Activity, p, new OnConsentInfoUpdateSuccessListener(activityService.Activity, initialize), new OnConsentInfoUpdateFailureListener(initialize));
    }
}
