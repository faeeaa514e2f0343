using System;
using System.Collections.Generic;
using Cyrodor.UI.Core.API.Utils;
using Cyrodor.UI.Core.API.Utils.Time;

namespace SyviRen.Tests.Core
{
    /// <summary>
    /// Preferences kept in memory, shared by the objects a test builds over them.
    /// </summary>
    public sealed class MemoryPreferences : IUserPreference, IUserPreferenceEditor
    {
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public IUserPreferenceEditor Edit() => this;
        public bool ApplyChanges() => true;
        public void RemoveValue(string key) => values.Remove(key);
        public void SetBool(string key, bool value) => values[key] = value;
        public void SetDate(string key, DateTime value) => values[key] = value;
        public void SetInt(string key, int value) => values[key] = value;
        public void SetString(string key, string value) => values[key] = value;
        public bool GetBool(string key, bool defaultValue) => values.TryGetValue(key, out var v) ? (bool)v : defaultValue;
        public DateTime GetDate(string key, DateTime defaultValue) => values.TryGetValue(key, out var v) ? (DateTime)v : defaultValue;
        public int GetInt(string key, int defaultValue) => values.TryGetValue(key, out var v) ? (int)v : defaultValue;
        public string GetString(string key, string defaultValue = null) => values.TryGetValue(key, out var v) ? (string)v : defaultValue;
    }

    public sealed class SetClock : ISystemTimeProvider
    {
        public DateTime Time { get; set; } = new DateTime(2026, 1, 1, 10, 0, 0);
        public DateTime Now() => Time;
        public DateTime UtcNow() => Time.ToUniversalTime();
    }
}
