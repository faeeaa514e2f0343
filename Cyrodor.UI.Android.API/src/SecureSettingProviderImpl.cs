/*
 * Reads a string from Android's secure system settings by key, using the application context's
 * content resolver.
 */
using Android.App;
using Android.Provider;
using Cyrodor.UI.Android.Implementation;

namespace Cyrodor.UI.Android.API {
    internal class SecureSettingProviderImpl : ISecureSettingProvider {
        public string GetString(string key) {
            return Settings.Secure.GetString((Application.Context).ContentResolver, key);
        }
    }
}
