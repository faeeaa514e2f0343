using SyviRen.Core.Resources;
using Xunit;

namespace SyviRen.Tests.App
{
    public class AppStartTests
    {
        [Fact]
        public void TheProgramSignsInAsAGuestOpensOnTheOnboardingAndSkippingItReachesHome()
        {
            using (var program = new HostProcess())
            {
                var screen = program.FirstScreen;
                // Skipping every onboarding page ends the onboarding on the home screen's tabs.
                var after = screen;
                for (var page = 0; page < 3; page++)
                {
                    after = program.Send("tap " + Strings.SkipUpgradeText);
                }
                Assert.True(program.Quit());

                Assert.Contains(Strings.OnboardingInfoFindSong, screen);
                Assert.Contains(Strings.NextButtonText.ToUpper(), screen);
                Assert.True(program.Server.Galaxie.NavigationEvents > 0);
                Assert.Contains(Strings.MyKaraokeTitle, after);
            }
        }
    }
}
