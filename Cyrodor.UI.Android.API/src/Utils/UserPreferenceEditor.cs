/*
 * Wraps an Android shared-preferences editor. SetNativeEditor must be called first, and the
 * setters then stage values. ApplyChanges commits synchronously, then disposes and clears the
 * editor, so SetNativeEditor is needed again before further edits. Any call without an editor
 * throws a NullReferenceException.
 */
using System;
using Cyrodor.UI.Core.API.Utils;
using System.Globalization;

namespace Cyrodor.UI.Android.API.Utils
{
    public class UserPreferenceEditor : IUserPreferenceEditor
    {
        global::Android.Content.ISharedPreferencesEditor sharedEditor;

        public bool ApplyChanges()
        {
            // Commit writes synchronously and returns whether the write succeeded.
            var result = sharedEditor.Commit();
            sharedEditor.Dispose();
            sharedEditor = null;
            return result;
        }

        public void RemoveValue(string key)
        {
            sharedEditor.Remove(key);
        }

        public void SetBool(string key, bool value)
        {
            sharedEditor.PutBoolean(key, value);
        }

        public void SetDate(string key, DateTime value)
        {
            // Stored with invariant culture to whole seconds; fractional seconds and time zone
            // information are dropped.
            sharedEditor.PutString(key, value.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture));
        }

        public void SetInt(string key, int value)
        {
            sharedEditor.PutInt(key, value);
        }

        public void SetNativeEditor(global::Android.Content.ISharedPreferencesEditor editor)
        {
            this.sharedEditor = editor;
        }

        public void SetString(string key, string value)
        {
            sharedEditor.PutString(key, value);
        }
    }
}
