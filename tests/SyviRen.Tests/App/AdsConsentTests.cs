/*
 * Checks the Android ads consent manager against the consent stub. The start action given to
 * Initialize runs only once the main looper is pumped, and it runs once whether the consent update
 * succeeds or fails. It runs again after the privacy options form closes.
 */
using System;
using Android.App;
using Android.OS;
using Cyrodor.UI.Android.API.Service;
using SyviRen.Android.Ads;
using Xamarin.Google.UserMesssagingPlatform;
using Xunit;

namespace SyviRen.Tests.App
{
    public class AdsConsentTests
    {
        private sealed class ActivityService : IActivityService
        {
            public event EventHandler<Activity> OnActivitySetEvent;
            public Activity Activity { get; set; } = new Activity();
        }

        [Fact]
        public void AdsStartOnceTheConsentStepEndsAndTheOptionsFormStartsThemAgain()
        {
            Looper.PrepareMainLooper();
            var consent = new AdsConsentManagerAndroid(new ActivityService());
            var starts = 0;

            consent.Initialize(() => starts++);
            Assert.Equal(0, starts);
            // The stub posts every listener call to the main looper, so nothing runs until it is
            // pumped. The loop goes on until a pump returns zero, so calls posted from inside
            // earlier calls also run.
            while (Looper.PumpMain() > 0)
            {
            }
            Assert.Equal(1, starts);
            // After a successful update the stub reports the privacy options as NotRequired, which
            // the manager is expected to read as false.
            Assert.False(consent.CanChangeConsent);

            consent.ShowConsentForm();
            while (Looper.PumpMain() > 0)
            {
            }
            Assert.Equal(2, starts);
        }

        [Fact]
        public void AdsStartWhenTheConsentUpdateFails()
        {
            Looper.PrepareMainLooper();
            var consent = new AdsConsentManagerAndroid(new ActivityService());
            var starts = 0;

            // No network at the app's start: the consent information cannot be updated.
            UserMessagingPlatform.UpdateError = new FormError(2, "No network");
            try
            {
                consent.Initialize(() => starts++);
                while (Looper.PumpMain() > 0)
                {
                }
            }
            finally
            {
                // UpdateError is static and so shared across tests; clearing it in finally keeps
                // later updates succeeding even if Initialize or the pumping throws.
                UserMessagingPlatform.UpdateError = null;
            }
            Assert.Equal(1, starts);
        }
    }
}
