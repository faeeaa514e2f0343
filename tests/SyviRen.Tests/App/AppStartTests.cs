using System.Threading;
using SyviRen.Core.Resources;
using Xunit;

namespace SyviRen.Tests.App
{
    /// <summary>The program past its onboarding, on the home tab.</summary>
    public sealed class HomeTab : HostProcess
    {
        /// <summary>
        /// Send blocks until the next printed screen, so the three skips run strictly in order,
        /// each on the page the previous one left.
        /// </summary>
        public HomeTab()
        {
            for (var page = 0; page < 3; page++)
            {
                // Each pass overwrites Screen, so it keeps only the screen printed after the third
                // skip.
                Screen = Send("tap " + Strings.SkipUpgradeText);
            }
        }

        /// <summary>
        /// Set once in the constructor and never refreshed, so tests that navigate on still read
        /// the home screen as first reached.
        /// </summary>
        public System.Collections.Generic.List<string> Screen { get; }
    }

    public class AppStartTests
    {
        [Fact]
        public void TheProgramSignsInAsAGuestOpensOnTheOnboardingAndSkippingItReachesHome()
        {
            using (var program = new HostProcess())
            {
                // HostProcess reads FirstScreen in its constructor before any command is sent, so
                // it holds the onboarding's first page.
                var screen = program.FirstScreen;
                // Skipping every onboarding page ends the onboarding on the home screen's tabs.
                var after = screen;
                // after starts as the first screen so it has a value even if the loop ran no
                // times; with three pages, the third skip's screen is the one asserted.
                for (var page = 0; page < 3; page++)
                {
                    after = program.Send("tap " + Strings.SkipUpgradeText);
                }
                // Quit sends "quit" and waits up to 30 s, so true means the app exited on its own;
                // Dispose then sees HasExited and only cleans up.
                Assert.True(program.Quit());

                Assert.Contains(Strings.OnboardingInfoFindSong, screen);
                Assert.Contains(Strings.NextButtonText.ToUpper(), screen);
                // Read after the process has quit, so it counts every navigation event the backend
                // received during the run.
                Assert.True(program.Server.Galaxie.NavigationEvents > 0);
                Assert.Contains(Strings.MyKaraokeTitle, after);
            }
        }

        [Fact]
        public void TheHomeSectionsDrawnOnACanvasAreReadAndTapped()
        {
            using var program = new HomeTab();
            // The returned screen is the song's menu; it is checked later for the Sing Now button.
            var songMenu = program.Send("tap SUMMER ON PAPER");
            // Back on the home screen, so the next tap can find the party mixes' title.
            program.Send("back");
            // The party mixes' title has no link, so it takes no tap; its first tile, an image, opens its mix.
            var afterTitle = program.Send("tap PARTY MIXES");
            // The line right after the title is the first tile's label. If the title were missing,
            // IndexOf gives -1 and +1 would pick the screen's first line instead.
            var mix = program.Send("tap " + afterTitle[afterTitle.IndexOf("PARTY MIXES") + 1]);

            // program.Screen is the home screen captured in HomeTab's constructor, not the screen
            // after the taps above.
            Assert.Contains("POPULAR SONGS", program.Screen);
            Assert.Contains("The Paper Lanterns", program.Screen);
            Assert.Contains(Strings.SingNow.ToUpper(), songMenu);
            Assert.Contains("ROAD TRIP SINGALONG", mix);
        }

        [Fact]
        public void MyKaraokeShowsItsTilesWhoseImagesTheAppDoesNotHave()
        {
            using var program = new HomeTab();

            // The tiles still print their text when their images are missing, so the subscribe
            // tile's title shows.
            Assert.Contains(Strings.SubscribeSwimlaneTile.ToUpper(), program.Send("tap " + Strings.MyKaraokeTitle));
        }

        [Fact]
        public void CreateAccountOnTheCreateAccountScreenCreatesTheAccount()
        {
            using var program = new HomeTab();
            // A different address from the error-log test, which expects the backend to answer
            // with an error.
            CreateAccount(program, "new.singer@example.com");

            // Account creation answers later, so WaitFor polls up to 20 times, 500 ms apart; if
            // the text never comes, Contains fails on the last screen.
            Assert.Contains(Strings.EulaAndPrivacyPolicyAgreementText, program.WaitFor(Strings.EulaAndPrivacyPolicyAgreementText));
        }

        [Fact]
        public void ALinkToASongPlaysIt()
        {
            using var program = new HomeTab();
            // The "link" command hands the app this URL as a link; the song's title appears only
            // after the backend replies, hence the WaitFor.
            program.Send("link https://app.example/app/song/k02");

            Assert.Contains("LANTERNS IN THE RAIN", program.WaitFor("LANTERNS IN THE RAIN"));
        }

        [Fact]
        public void AnEraChosenOnAGenresSongsNamesTheListByBoth()
        {
            using var program = new HomeTab();
            program.Send("link https://app.example/app/genres/pop");
            program.WaitFor("Pop");
            // FilterEra opens the era choices; the tap on 2010s returns the list, titled with the
            // genre and the era together.
            program.Send("tap " + Strings.FilterEra);

            Assert.Contains("Pop 2010s", program.Send("tap 2010s"));
        }

        [Fact]
        public void APushMessageIsShownAsANotificationThatATapTakesAway()
        {
            using var program = new HomeTab();
            // A push command is title | text | data; the notification shows the text, and the tap
            // below finds it by its title.
            var shown = program.Send("push New songs | Ten new hits to sing | karaoke.action=toNewRelease");
            var after = program.Send("tap New songs");

            Assert.Contains("Ten new hits to sing", shown);
            // The tap takes the notification away, so its text is gone from the next screen.
            Assert.DoesNotContain("Ten new hits to sing", after);
        }

        [Fact]
        public void APartyMixPushTappedOpensThatMix()
        {
            using var program = new HomeTab();
            // The data holds two key=value pairs separated by ';': the action, and the id of the
            // mix to open.
            program.Send("push Party time | A new mix | karaoke.action=toPartyMix;karaoke.PartyMixId=pm3");

            Assert.Contains("PARTY STARTERS", program.Send("tap Party time"));
        }

        [Fact]
        public void AnErrorTheBackendAnswersReachesItsErrorLog()
        {
            using var program = new HomeTab();
            CreateAccount(program, "singer@example.com");
            // The error logger sends its queue every five seconds.
            for (var i = 0; i < 30 && program.Server.ErrorLogs == 0; i++)
            {
                Thread.Sleep(500);
            }

            Assert.True(program.Server.ErrorLogs > 0);
        }

        private static void CreateAccount(HostProcess program, string email)
        {
            // The create-account button is reached from the Player tab, so this tap comes first.
            program.Send("tap " + Strings.PlayerTitle);
            program.Send("tap " + Strings.CreateAccountButtonText);
            program.Send("tap " + Strings.EmailHint);
            program.Send("type " + email);
            program.Send("tap " + Strings.LoginPasswordHint);
            // The second tap on the same text submits the form, because the screen's title now
            // shares the button's text.
            program.Send("type la-la-la-2");
            // The screen's title reads the same as its button.
            program.Send("tap " + Strings.CreateAccountButtonText);
        }
    }
}
