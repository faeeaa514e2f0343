/*
 * Supplies a guest identifier that is created lazily from the device ID plus a random GUID and
 * persisted in user preferences under a fixed key. GetId checks the cached field, then
 * preferences, and creates and saves a new ID only when both are empty. ResetId clears both, so
 * the next GetId produces a fresh ID.
 */
using System;
using Cyrodor.UI.Core.API.Utils;

namespace SyviRen.Core.Accounts
{
	public class GuestID : IGuestID
	{
		public GuestID(IDeviceId deviceId, IUserPreference userPreference)
		{
			if (deviceId == null)
				throw new ArgumentNullException("deviceId");
			this.deviceId = deviceId;

			if (userPreference == null)
				throw new ArgumentNullException("userPreference");
			this.userPreference = userPreference;
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		public string GetId()
		{
			if (string.IsNullOrEmpty(guestID))
			{
				// An empty result from preferences is treated the same as a missing entry.
				guestID = userPreference.GetString(USER_PARAMETER_GUEST_ID, "");
				if (string.IsNullOrEmpty(guestID))
				{
					guestID = CreateGuestID();
					SaveGuestId();
				}
			}
			return guestID;
		}

		public void ResetId()
		{
			// Saving the empty string makes the next GetId find nothing in preferences and
			// generate a new ID.
			guestID = "";
			SaveGuestId();
		}

		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Only the cached value is cleared; the stored ID remains for a later instance to
				// reload.
				guestID = "";
			}
		}

		string CreateGuestID()
		{
			// The GUID's default string form, hyphenated hex digits, is appended directly after
			// the device ID with no separator.
			return deviceId.GetId() + Guid.NewGuid();
		}

		void SaveGuestId()
		{
			var editor = userPreference.Edit();
			editor.SetString(USER_PARAMETER_GUEST_ID, guestID);
			editor.ApplyChanges();
		}

		const string USER_PARAMETER_GUEST_ID = "guestID";

		readonly IDeviceId deviceId;
		readonly IUserPreference userPreference;
		string guestID = "";
	}
}
