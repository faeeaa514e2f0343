/*
 * Defines the account and settings view contract. The controller pushes state through settable
 * properties, such as visibility flags, email, membership text and a valid-until date. It receives
 * user actions through the Command event as SettingsAction values.
 */
using System;
using Cyrodor.UI.Core.API.View;

namespace SyviRen.Core.Controller
{
    public enum SettingsAction
    {
        Subscribe,
        Manage,
        Restore,
        ProductRegistration,
        OpenCommunicationPreferences,
        CheckForUpdates,
        DeleteAccount,
        PersonalizedAds
    }

    public interface IAccountAndSettingsView : IViewHolder
    {
        bool CanCommunicationPreferencesBeVisible { get; set; }
        bool CanRestoreBeVisible { get; set; }
        bool CheckForUpdatesVisible { get; set; }
        bool DeleteAccountVisible { get; set; }
        string Email { get; set; }
        bool ManageSubscriptionVisible { get; set; }
        string Membership { get; set; }
        bool PersonalizedAdsVisible { get; set; }
        bool SubscriptionVisible { get; set; }
        /// <summary>
        /// DateTime is non-nullable, so an absent date cannot be passed as null;
        /// ValidUntilDateElementVisible is the separate switch for showing the element.
        /// </summary>
        DateTime ValidUntilDate { get; set; }
        bool ValidUntilDateElementVisible { get; set; }

        event Action<SettingsAction> Command;
    }
}
