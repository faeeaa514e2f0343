/*
 * Shared test doubles for the core tests: a preference store held in memory, a clock that returns
 * a time the test sets, and a builder for a PlayerModel made from fakes. Building several objects
 * over one MemoryPreferences instance is how tests simulate an app restart, because they all read
 * the same dictionary. Players.Model creates its collaborators through Fake.Create; the tests call
 * FakeProvider.Install before using it.
 */
using System;
using System.Collections.Generic;
using Cyrodor.Audio.Core.Route;
using Cyrodor.Audio.Core.Session;
using Cyrodor.Chromecast.Context;
using Cyrodor.UI.Core.API.Threading;
using Cyrodor.UI.Core.API.Utils;
using Cyrodor.UI.Core.API.Utils.Time;
using Communication.Galaxie;
using SyviRen.Core;
using SyviRen.Core.Accounts;
using SyviRen.Core.Ads;
using SyviRen.Core.Cast;
using SyviRen.Core.Component;
using SyviRen.Core.Errors;
using SyviRen.Core.Features;
using SyviRen.Core.Logging.Play;
using SyviRen.Core.Model;
using SyviRen.Core.Player;
using SyviRen.Core.Settings;
using SyviRen.Tests.UICore;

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
        /// <summary>
        /// The getters cast the stored object, so reading a key with a getter of the wrong type
        /// throws InvalidCastException instead of returning the default. GetString returns null
        /// when the key is missing and no default is given.
        /// </summary>
        public bool GetBool(string key, bool defaultValue) => values.TryGetValue(key, out var v) ? (bool)v : defaultValue;
        public DateTime GetDate(string key, DateTime defaultValue) => values.TryGetValue(key, out var v) ? (DateTime)v : defaultValue;
        public int GetInt(string key, int defaultValue) => values.TryGetValue(key, out var v) ? (int)v : defaultValue;
        public string GetString(string key, string defaultValue = null) => values.TryGetValue(key, out var v) ? (string)v : defaultValue;
    }

    /// <summary>
    /// Now returns whatever Time holds, so a test moves time by assigning Time. The starting value
    /// has an unspecified DateTimeKind, so UtcNow treats it as local time and its result depends on
    /// the machine's time zone.
    /// </summary>
    public sealed class SetClock : ISystemTimeProvider
    {
        public DateTime Time { get; set; } = new DateTime(2026, 1, 1, 10, 0, 0);
        public DateTime Now() => Time;
        public DateTime UtcNow() => Time.ToUniversalTime();
    }

    public static class Players
    {
        /// <summary>
        /// Asks Fake.Create for an object of type T and casts it to T.
        /// </summary>
        private static T F<T>() => (T)Fake.Create(typeof(T));

        /// <summary>The player model over fakes (FakeProvider installed), with the queue, cast managers and cast context given.</summary>
        public static PlayerModel Model(ISongQueue queue, IDLNAPlayerManager dlnaPlayerManager, ICastDeviceManager castDeviceManager,
            IChromecastContext chromecastContext = null)
        {
            // The UI queue is fetched once and passed to both PlayerModel and AppSettings, so the
            // two share it.
            var uiThread = F<IUIThreadQueue>();
            // AppSettings gets a fresh MemoryPreferences and a default ProductionBuild, so no
            // settings carry over between models. A null chromecastContext falls back to a fake.
            return new PlayerModel(uiThread, F<IAccount>(), F<IAlertMessage>(), F<IAppBackgroundManager>(), F<IAppRatingManager>(),
                new PlayerOnAudioFocusChangedBehavior(F<IAudioFocusManager>()), F<IAudioFocusManager>(), F<ISingManager>(),
                F<IFavoriteManager>(), F<ILogPlaySystem>(), F<IRemoteQuery>(), new PlayerOnRouteChangedBehavior(F<IRouteChangeDetector>()),
                queue, new AppSettings(uiThread, new MemoryPreferences(), new ProductionBuild()), chromecastContext ?? F<IChromecastContext>(), F<IAdsManager>(),
                F<IFeatureService>(), F<ILimitedFeaturePopup>(), F<IDeviceId>(), dlnaPlayerManager, castDeviceManager);
        }
    }
}
