/*
 * Checks the order in which repeat modes cycle and what the button manager does when the current
 * song ends in each mode. The constructor installs fakes, builds a model over a real queue, makes
 * the video player current, and loads songs "a" and "b" with index 1. This makes "b", the last
 * song, current at the start of every test.
 */
using System.Linq;
using Communication.Galaxie;
using Communication.Galaxie.Model;
using SyviRen.Core.Cast;
using SyviRen.Core.Model;
using SyviRen.Core.Player;
using SyviRen.Tests.UICore;
using Xunit;
using RepeatType = SyviRen.Core.Model.PlayerModel.SongQueueRepeatType;

namespace SyviRen.Tests.Core
{
    public class RepeatTests
    {
        private static T F<T>() => (T)Fake.Create(typeof(T));

        private readonly SongQueue queue = new SongQueue();
        private readonly PlayerModel model;
        private readonly PlayerButtonManager buttons;

        public RepeatTests()
        {
            FakeProvider.Install();
            model = Players.Model(queue, F<IDLNAPlayerManager>(), F<ICastDeviceManager>());
            model.CurrentPlayer = model.VideoPlayer;
            buttons = new PlayerButtonManager(model, queue);
            queue.Load(new[] { "a", "b" }.Select(id => new KaraokeSong { ID = id }).ToList(), 1);
        }

        [Fact]
        public void RepeatModesCycle()
        {
            Assert.Equal(RepeatType.RepeatAll, model.GetNextSongQueueRepeatType(RepeatType.None));
            Assert.Equal(RepeatType.RepeatOneSong, model.GetNextSongQueueRepeatType(RepeatType.RepeatAll));
            Assert.Equal(RepeatType.None, model.GetNextSongQueueRepeatType(RepeatType.RepeatOneSong));
        }

        /// <summary>
        /// Tracing the last song ending: None stays on "b" because there is nothing after it,
        /// RepeatAll wraps to "a", and RepeatOneSong replays "b".
        /// </summary>
        [Theory]
        [InlineData(RepeatType.None, "b")]
        [InlineData(RepeatType.RepeatAll, "a")]
        [InlineData(RepeatType.RepeatOneSong, "b")]
        public void TheLastSongEndingFollowsTheRepeatMode(RepeatType repeat, string next)
        {
            model.SongQueueRepeatState = repeat;

            buttons.OnPlayerStateChanged(PlayerState.Ended);

            Assert.Equal(next, queue.CurrentSong.ID);
        }
    }
}
