using System.Collections.Generic;
using SyviRen.Core.Resources;
using SyviRen.Tests.App;
using Xunit;

namespace SyviRen.Tests.Player
{
    /// <summary>
    /// The player tab as a user reaches it through the program's start: a song found by search and
    /// sung now, in the backend stand-in's catalogue.
    /// </summary>
    public class PlayerTests
    {
        private const string FirstSong = "SUMMER ON PAPER";
        private const string SecondSong = "ELECTRIC SUMMER";
        private const string ThirdSong = "SUMMER SOUL REVUE";

        [Fact]
        public void SongsAddedToThePlayingQueueShowInItNextGoesToTheSecondAndClearingEmptiesIt()
        {
            using (var program = StartSinging(out _))
            {
                program.Send("tap " + Strings.SearchTitle);
                program.Send("tap " + SecondSong);
                program.Send("tap " + Strings.SingNext);
                var queue = program.Send("tap " + Strings.PlayerTitle);
                // The controls have hidden while the song played; a tap on their surface shows them.
                var controls = program.Send("tap " + queue[queue.IndexOf(Strings.CreateAccountButtonText.ToUpper()) + 1]);
                var next = program.Send("tap " + Control(controls, 6));
                program.Send("tap " + Strings.Clear);
                var cleared = program.Send("tap " + Strings.YesLabel);

                Assert.Contains(Strings.NowPlaying.ToUpper() + " 1/2", queue);
                Assert.Equal(new[] { FirstSong, SecondSong }, queue.FindAll(t => t == FirstSong || t == SecondSong));
                Assert.Contains(Strings.NowPlaying.ToUpper() + " 2/2", next);
                Assert.Contains(Strings.PickASong, cleared);
                Assert.DoesNotContain(FirstSong, cleared);
            }
        }

        [Fact]
        public void PauseAndPlayActOnTheSongPlayingAndLeadVocalAndFavoriteRunTheirPaidFeatureChecks()
        {
            using (var program = StartSinging(out var playing))
            {
                // Paused, the controls stay (they hide only while a song plays) and the time stands still.
                var paused = program.Send("tap " + Control(playing, 6));
                var stillPaused = program.Send("screen");
                var leadVocal = program.Send("tap " + Control(stillPaused, 4));
                program.Send("tap " + Strings.DeclineUpgradeLimitedFeature);
                var favorite = program.Send("tap " + Control(stillPaused, 2));
                program.Send("tap " + Strings.DeclineUpgradeLimitedFeature);
                // Play goes on with the same song from where it stood, not from its start.
                var resumed = program.Send("tap " + Control(stillPaused, 6));

                Assert.Equal(Control(paused, 1), Control(stillPaused, 1));
                Assert.True(string.CompareOrdinal(Control(resumed, 1), Control(paused, 1)) > 0);
                Assert.Contains(Strings.LeadVocalsLimitedFeatureMessage, leadVocal);
                Assert.Contains(Strings.MyPreferencesLimitedFeatureMessage, favorite);
            }
        }

        [Fact]
        public void AtTheEndOfAGuestsSampleTheQueueGoesOnToTheNextSongByItself()
        {
            using (var program = StartSinging(out var playing, SecondSong))
            {
                program.Send("tap " + Strings.SearchTitle);
                program.Send("tap " + ThirdSong);
                program.Send("tap " + Strings.SingNext);
                var queue = program.Send("tap " + Strings.PlayerTitle);
                // The sample is 30 s long; nothing is tapped until it has ended.
                for (var wait = System.Diagnostics.Stopwatch.StartNew(); !queue.Contains(Strings.NowPlaying.ToUpper() + " 2/2") && wait.ElapsedMilliseconds < 60000;)
                {
                    queue = program.Send("screen");
                }

                Assert.Equal("0:30", Control(playing, -1));
                Assert.Contains(Strings.NowPlaying.ToUpper() + " 2/2", queue);
            }
        }

        /// <summary>Searches "summer" and sings a song found (the first, unless named) now; the player shows with its controls.</summary>
        private static HostProcess StartSinging(out List<string> playing, string song = FirstSong)
        {
            var program = new SearchTab();
            program.Send("type summer");
            program.WaitFor(song);
            program.Send("tap " + song);
            playing = program.Send("tap " + Strings.SingNow);
            return program;
        }

        /// <summary>
        /// A control's label counted back from the time shown (current time, "/", total time):
        /// 1 the current time, 2 Favorite, 4 Lead vocal, 5 Cast, 6 Next, else Play or Pause; -1 the total time.
        /// </summary>
        private static string Control(List<string> screen, int back) => screen[screen.IndexOf("/") - back];
    }
}
