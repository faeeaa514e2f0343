/*
 * Exposes an Android ISharedPreferences store through IUserPreference, with typed reads and edits
 * made through a UserPreferenceEditor that wraps the native editor. The store must be supplied
 * through SetUserPreferences before any read or Edit call, because every method reaches the same
 * prefs field. When a key holds a value of another type, each getter catches the Java
 * ClassCastException, logs it as critical and returns the caller's default.
 */
using Cyrodor.UI.Core.API.Logging;
using Cyrodor.UI.Core.API.Utils;
using System;
using System.Linq;
using System.Text;

namespace Cyrodor.UI.Android.API.Utils
{
    /// <inheritdoc />
    public class AndroidUserPreferences : IUserPreference, IDisposable
    {
    
        /// <summary>
        /// The Android native preferences.
        /// </summary>
        private global::Android.Content.ISharedPreferences prefs;

        /// <inheritdoc />
        public IUserPreferenceEditor Edit()
        {
            var editor = new UserPreferenceEditor();
            // If SetUserPreferences has not run yet, Prefs is null and this call throws a
            // NullReferenceException.
            editor.SetNativeEditor(Prefs.Edit());
            return editor;
        }

        /// <inheritdoc />
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <inheritdoc />
        public bool GetBool(string key, bool defaultValue)
        {
            var returnValue = false;
            try
            {
                // The native call returns defaultValue when the key is absent; it throws only when
                // the key holds a value that is not a boolean.
                returnValue = prefs.GetBoolean(key, defaultValue);
            }
            catch (Java.Lang.ClassCastException cce)
            {
                returnValue = defaultValue;
                Logs.Critical("An exception has been thrown when calling GetBoolean : " + cce, "AndroidUserPreferences.GetBool");
            }
            return returnValue;
        }

        /// <inheritdoc />
        public DateTime GetDate(string key, DateTime defaultValue)
        {
            string dateString = null;
            try
            {
                // Dates are stored as strings. A null default lets a missing key fall through to
                // the same check as an empty value.
                dateString = prefs.GetString(key, null);
            }
            catch (Java.Lang.ClassCastException cce)
            {
                dateString = null;
                Logs.Critical("An exception has been thrown when calling GetString : " + cce, "AndroidUserPreferences.GetDate");
            }

            // Both a missing and an empty string return defaultValue. Any other text must match
            // the pattern exactly under the invariant culture, otherwise ParseExact throws a
            // FormatException that this method does not catch.
            if (String.IsNullOrEmpty(dateString))
                return defaultValue;
            else
                return DateTime.ParseExact(dateString, "yyyy-MM-ddTHH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <inheritdoc />
        public int GetInt(string key, int defaultValue)
        {
            var returnValue = 0;
            try
            {
                returnValue = prefs.GetInt(key, defaultValue);
            }
            catch (Java.Lang.ClassCastException cce)
            {
                returnValue = defaultValue;
                Logs.Critical("An exception has been thrown when calling GetInt : " + cce, "AndroidUserPreferences.GetInt");
            }
            return returnValue;
        }

        /// <inheritdoc />
        public string GetString(string key, string defaultValue)
        {
            var returnValue = "";
            try
            {
                // A null defaultValue is passed through, so the result can be null when the key is
                // absent.
                returnValue = prefs.GetString(key, defaultValue);
            }
            catch (Java.Lang.ClassCastException cce)
            {
                returnValue = defaultValue;
                Logs.Critical("An exception has been thrown when calling GetString : " + cce, "AndroidUserPreferences.GetString");
            }
            return returnValue;
        }
        
        /// <inheritdoc />
        public void SetUserPreferences(global::Android.Content.ISharedPreferences preferencesObject)
        {
            // Replaces the backing store for all later reads and edits; editors created earlier
            // keep their old native editor.
            Prefs = preferencesObject;
        }
    
        /// <summary>
        /// Dispose(bool disposing) executes in two distinct scenarios.
        /// If disposing equals true, the method has been called directly
        /// or indirectly by a user's code. Managed and unmanaged resources
        /// can be disposed.
        /// If disposing equals false, the method has been called by the
        /// runtime from inside the finalizer and you should not reference
        /// other objects. Only unmanaged resources can be disposed.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
        }

        /// <summary>
        /// The getters read the prefs field directly, while Edit and SetUserPreferences go through
        /// this property; both paths share the same storage.
        /// </summary>
        private global::Android.Content.ISharedPreferences Prefs
        {
            get
            {
                return prefs;
            }

            set
            {
                prefs = value;
            }
        }
    }
}
