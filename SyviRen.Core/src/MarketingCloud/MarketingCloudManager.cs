/*
 * Keeps the marketing cloud contact key in step with the signed-in account's session id. The last
 * accepted key is loaded from user preferences at construction, and each SessionInfo change on the
 * account triggers an update when the session's Suid differs from it. A new key is stored in
 * preferences only after the marketing cloud utilities report success; Dispose removes the account
 * subscription.
 */
using System;
using System.ComponentModel;
using SyviRen.Core.Accounts;
using Cyrodor.UI.Core.API.Utils;

namespace SyviRen.Core.MarketingCloud
{
    public class MarketingCloudManager : IDisposable
    {
        private readonly IAccount account;
        private readonly IMarketingCloudUtils marketingCloudUtils;
        private readonly IUserPreference userPreference;
        private string contactKey;

        public MarketingCloudManager(IUserPreference userPreference, IMarketingCloudUtils marketingCloudUtils, IAccount account)
        {
            this.userPreference = userPreference ?? throw new ArgumentNullException(nameof(userPreference));
            this.marketingCloudUtils = marketingCloudUtils ?? throw new ArgumentNullException(nameof(marketingCloudUtils));
            this.account = account ?? throw new ArgumentNullException(nameof(account));

            contactKey = userPreference.GetString("MarketingCloud_ContactKey", "");
            account.PropertyChanged += AccountOnPropertyChanged;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                account.PropertyChanged -= AccountOnPropertyChanged;
            }
        }

        private void AccountOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("SessionInfo"))
            {
                var incoming = account.SessionInfo?.Suid;
                // A null or empty Suid also counts as different but SetContactKey ignores it, so a
                // session without a Suid leaves the stored key in place; e.g. a stored "" and a
                // null Suid change nothing.
                if (incoming != contactKey)
                    SetContactKey(incoming);
            }
        }

        private async void SetContactKey(string suid)
        {
            if (!string.IsNullOrEmpty(suid))
            {
                if (await marketingCloudUtils.SetContactKey(suid))
                {
                    contactKey = suid;
                    var editor = userPreference.Edit();
                    editor.SetString("MarketingCloud_ContactKey", contactKey);
                    editor.ApplyChanges();
                }
            }
        }

    }
}
