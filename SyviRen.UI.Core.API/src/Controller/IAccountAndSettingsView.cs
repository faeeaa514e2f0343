/*
 * Account and settings screen showing email, membership and a valid-until date, with visibility
 * flags for subscription, restore, update-check and communication preference controls.
 */
using System;
using Cyrodor.UI.Core.API.View;

namespace SyviRen.UI.Core.API.Controller
{
    public interface IAccountAndSettingsView : IViewHolder
    {
		string Email { get; set; }
		string Membership { get; set; }
		bool CanRestoreBeVisible { get; set; }
		DateTime ValidUntilDate { get; set; }
	    bool SubscriptionVisible { get; set; }
		bool ManageSubscriptionVisible { get; set; }
		bool CheckForUpdatesVisible { get; set; }
		bool CanCommunicationPreferencesBeVisible { get; set; }

		/// <summary>
		/// Raised with the SettingsAction matching the control the user touched.
		/// </summary>
		event Action<SettingsAction> Command;
		bool ValidUntilDateElementVisible { get; set; }
    }

    public enum SettingsAction
    {
        SubscribeClick,
        SubscriptionInfoClick,
        CommunicationPreferencesTouched,
        SignOffClicked,
        CheckForUpdatedClick,
        RestoreClicked,
    }
}
