/*
 * Writes and removes preference values by key; ApplyChanges commits the changes and returns a
 * bool.
 */
using System;

namespace Cyrodor.UI.Core.API.Utils
{
    public interface IUserPreferenceEditor
    {
        bool ApplyChanges();
        void RemoveValue(string key);
        void SetBool(string key, bool value);
        void SetDate(string key, DateTime value);
        void SetInt(string key, int value);
        void SetString(string key, string value);
    }
}
