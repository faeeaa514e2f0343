using System;

namespace Cyrodor.UI.Core.API.Utils
{
    /// <summary>
    /// The second overload takes an action to run on failure.
    /// </summary>
    public interface IUrlOpener
    {
        void OpenUrl(string url);
        void OpenUrl(string url, Action onFailAction);

        /// <summary>
        /// Open the app's page in the App Store or Google Play for the given app identifier
        /// </summary>
        /// <param name="appIdentifier">In the Apple App Store this is the App Id, in Google Play is the app package name</param>
        void OpenStore(string appIdentifier);
        /// <summary>
        /// Returns a bool for the given url.
        /// </summary>
        bool ParseIntent(string url);
    }
}
