using System;
using Cyrodor.UI.Android.Implementation;
using Cyrodor.UI.Core.API.Utils;

namespace Cyrodor.UI.Android.API.Domain
{
    /// <summary>
    /// The device id: the one kept in the preferences, else the platform's Android id, else a new
    /// one; whichever is used is kept for the next run.
    /// </summary>
    public class DeviceId : IDeviceId
    {
        private const string DEVICE_ID_KEY = "DeviceId";
        private readonly ISecureSettingProvider secureSettings;
        private readonly IUserPreference userPreference;
        private string id;

        public DeviceId(ISecureSettingProvider secureSettings, IUserPreference userPreference)
        {
            this.secureSettings = secureSettings;
            this.userPreference = userPreference;
        }

        public string GetId()
        {
            if (id != null)
            {
                return id;
            }
            id = userPreference.GetString(DEVICE_ID_KEY, null);
            if (string.IsNullOrEmpty(id))
            {
                id = secureSettings.GetString(global::Android.Provider.Settings.Secure.AndroidId);
                if (string.IsNullOrEmpty(id))
                {
                    id = Guid.NewGuid().ToString("N");
                }
                var editor = userPreference.Edit();
                editor.SetString(DEVICE_ID_KEY, id);
                editor.ApplyChanges();
            }
            return id;
        }
    }
}
