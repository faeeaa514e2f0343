/*
 * Looks up a setting string by its key.
 */
using System;

namespace Cyrodor.UI.Android.Implementation
{
    public interface ISecureSettingProvider
    {
        String GetString(String key);
    }
}
