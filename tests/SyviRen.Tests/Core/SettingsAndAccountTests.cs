/*
 * Checks that AppSettings and Account persist through a shared MemoryPreferences. Each test writes
 * through one object, then builds another over the same store to stand in for the next app start.
 * The Settings helper builds AppSettings with a fake UI queue and a non-production build unless
 * production is requested.
 */
using System;
using System.Collections.Generic;
using Communication.Galaxie;
using Account = SyviRen.Core.Accounts.Account;
using KaraokeSong = Communication.Galaxie.Model.KaraokeSong;
using SyviRen.Core.Settings;
using SyviRen.Tests.UICore;
using Cyrodor.UI.Core.API.Threading;
using Xunit;

namespace SyviRen.Tests.Core
{
    public class SettingsAndAccountTests
    {
        public SettingsAndAccountTests()
        {
            FakeProvider.Install();
        }

        private static AppSettings Settings(MemoryPreferences preferences, bool production = false) =>
            new AppSettings((IUIThreadQueue)Fake.Create(typeof(IUIThreadQueue)), preferences, new ProductionBuild { IsProductionBuild = production });

        [Fact]
        public void StoredSettingsAreLoadedBackByTheNextStart()
        {
            var preferences = new MemoryPreferences();
            AppSettings settings = Settings(preferences);
            settings.LastUsedEmailAddress = "singer@example.org";
            settings.UseBlackBackground = true;
            settings.HasLeadVocal = true;
            settings.ApiBaseUrl = "127.0.0.1:5000/api/";
            // StoreSettings is called before reloading so the next AppSettings reads these values
            // from the shared store.
            settings.StoreSettings();

            AppSettings reloaded = Settings(preferences);

            Assert.Equal("singer@example.org", reloaded.LastUsedEmailAddress);
            Assert.True(reloaded.UseBlackBackground);
            Assert.True(reloaded.HasLeadVocal);
            Assert.Equal("127.0.0.1:5000/api/", reloaded.ApiBaseUrl);
            // A production build ignores the stored server address.
            Assert.NotEqual("127.0.0.1:5000/api/", Settings(preferences, true).ApiBaseUrl);
        }

        [Fact]
        public void SongQueueIdsAndIndexRoundTrip()
        {
            var preferences = new MemoryPreferences();
            AppSettings settings = Settings(preferences);
            // A fresh store yields an empty id list and a current index of -1.
            Assert.Empty(settings.LoadSongQueueSongIdList());
            Assert.Equal(-1, settings.LoadSongQueueCurrentSongIndex());

            settings.StoreSongQueueSongIdList(new List<KaraokeSong> { new KaraokeSong { ID = "12" }, new KaraokeSong { ID = "34" } });
            settings.StoreSongQueueCurrentSongIndex(1);

            // The IDs come back as strings in queue order when read by a new instance. The index
            // is read back from the same instance that stored it.
            Assert.Equal(new[] { "12", "34" }, Settings(preferences).LoadSongQueueSongIdList());
            Assert.Equal(1, settings.LoadSongQueueCurrentSongIndex());
        }

        [Fact]
        public void HoneymoonStartsOnFirstRunAndLastsItsPeriod()
        {
            var preferences = new MemoryPreferences();
            var clock = new SetClock();
            // This first Account over an empty store records the honeymoon start at the current
            // clock time. The object itself is discarded because only the stored start matters.
            new Account(clock, preferences);

            clock.Time = clock.Time.AddHours(3);
            // Tracing the check: the stored start is three hours back and the period is two hours,
            // so 3 > 2 and the account is outside the honeymoon.
            var account = new Account(clock, preferences) { HoneymoonPeriod = TimeSpan.FromHours(2) };
            // The start stored by the first run is kept, so three hours later the period is over.
            Assert.False(account.IsWithinHoneymoon());

            // The reset stores the current time as the new start. One hour later, with a two-hour
            // period, a new Account over the same store is inside, which shows that the reset was
            // persisted.
            account.ResetHoneymoon();
            clock.Time = clock.Time.AddHours(1);
            Assert.True(new Account(clock, preferences) { HoneymoonPeriod = TimeSpan.FromHours(2) }.IsWithinHoneymoon());
        }
    }
}
