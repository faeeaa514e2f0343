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

        [Fact]
        public void SongsAddedToThePlayingQueueShowInItAndClearingEmptiesIt()
        {
            using (var program = StartSinging())
            {
                program.Send("tap " + Strings.SearchTitle);
                program.Send("tap " + SecondSong);
                program.Send("tap " + Strings.SingNext);
                var queue = program.Send("tap " + Strings.PlayerTitle);
                program.Send("tap " + Strings.Clear);
                var cleared = program.Send("tap " + Strings.YesLabel);

                Assert.Contains(Strings.NowPlaying.ToUpper() + " 1/2", queue);
                Assert.Equal(new[] { FirstSong, SecondSong }, queue.FindAll(t => t == FirstSong || t == SecondSong));
                Assert.Contains(Strings.PickASong, cleared);
                Assert.DoesNotContain(FirstSong, cleared);
            }
        }

        /// <summary>Searches "summer" and sings the first song found now.</summary>
        private static HostProcess StartSinging()
        {
            var program = new SearchTab();
            program.Send("type summer");
            program.WaitFor(FirstSong);
            program.Send("tap " + FirstSong);
            program.Send("tap " + Strings.SingNow);
            return program;
        }
    }
}
