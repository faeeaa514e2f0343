/*
 * Reads stored preferences by key, with each typed getter taking a default value, and opens an
 * editor for making changes.
 */
using System;

namespace Cyrodor.UI.Core.API.Utils
{
    public interface IUserPreference
    {
        IUserPreferenceEditor Edit();
        bool GetBool(string key, bool defaultValue);
        DateTime GetDate(string key, DateTime defaultValue);
        int GetInt(string key, int defaultValue);
        string GetString(string key, string defaultValue = null);
    }
}
