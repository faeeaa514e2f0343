/*
 * Checks SongQueue's rules for ordering and for the current song. It covers where each add method
 * inserts, how MoveTo reads its index, which song becomes current after removing the current one,
 * the MaxSongs limit, and the change notification raised by Clear. Order renders the queue as
 * comma-separated IDs so each expected order fits in one string.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using Communication.Galaxie.Model;
using SyviRen.Core.Player;
using Xunit;

namespace SyviRen.Tests.Core
{
    public class SongQueueTests
    {
        private static KaraokeSong Song(string id) => new KaraokeSong { ID = id };

        private static string Order(ISongQueue queue) => string.Join(",", queue.Songs.Select(s => s.ID));

        [Fact]
        public void AddsAtTheEndAfterTheCurrentAndNow()
        {
            var queue = new SongQueue();
            KaraokeSong a = Song("a"), b = Song("b"), c = Song("c"), d = Song("d");

            // The first song added to an empty queue becomes current. AddAfter inserts right after
            // the current song, and AddNow inserts there and makes the new song current.
            Assert.True(queue.AddAtEnd(a));
            queue.AddAtEnd(b);
            queue.AddAfter(c);
            Assert.Same(a, queue.CurrentSong);
            Assert.Equal("a,c,b", Order(queue));

            queue.AddNow(d);
            Assert.Same(d, queue.CurrentSong);
            Assert.Equal("a,d,c,b", Order(queue));
        }

        [Fact]
        public void MovesBeforeTheSongAtTheIndexOrToTheEnd()
        {
            var queue = new SongQueue();
            queue.Load(new[] { "a", "b", "c", "d", "e", "f" }.Select(Song).ToList(), 2);
            KaraokeSong f = queue.Songs[5];
            KaraokeSong a = queue.Songs[0];

            // The index refers to positions before the move. Moving f to 3 (just after current c
            // at 2) gives a,b,c,f,d,e.
            queue.MoveTo(f, queue.Songs.IndexOf(queue.CurrentSong) + 1);
            Assert.Equal("a,b,c,f,d,e", Order(queue));

            // An index equal to Count moves the song to the end.
            queue.MoveTo(a, queue.Songs.Count);
            Assert.Equal("b,c,f,d,e,a", Order(queue));

            // Songs[0] is b and index 3 holds d, so b lands before d, giving c,f,b,d,e,a.
            queue.MoveTo(queue.Songs[0], 3);
            Assert.Equal("c,f,b,d,e,a", Order(queue));
        }

        [Fact]
        public void RemovingTheCurrentSongMakesTheNextOneCurrent()
        {
            var queue = new SongQueue();
            queue.Load(new[] { "a", "b", "c" }.Select(Song).ToList(), 1);

            // Load with index 1 makes b current, so removing it makes c current. Removing c, now
            // the last song, wraps around to a.
            queue.Remove(queue.CurrentSong);
            Assert.Equal("c", queue.CurrentSong.ID);

            queue.Remove(queue.CurrentSong);
            Assert.Equal("a", queue.CurrentSong.ID);
        }

        [Fact]
        public void AFullQueueTakesNoNewSongButMovesAQueuedOne()
        {
            var queue = new SongQueue { MaxSongs = 2 };
            KaraokeSong a = Song("a"), b = Song("b"), c = Song("c");
            queue.AddAtEnd(a);
            queue.AddAtEnd(b);

            Assert.False(queue.CanAddSong(c));
            Assert.False(queue.AddAtEnd(c));
            Assert.False(queue.CanAddSongList(new List<KaraokeSong> { c }));
            // b is already queued, so AddNow succeeds even though the queue is full. It selects b
            // without adding a copy, and the count stays at 2.
            Assert.True(queue.AddNow(b));
            Assert.Equal("a,b", Order(queue));
            Assert.Same(b, queue.CurrentSong);
        }

        [Fact]
        public void ClearEmptiesTheQueueAndMarksItCleared()
        {
            var queue = new SongQueue();
            var changed = new List<string>();
            queue.PropertyChanged += (s, e) => changed.Add(e.PropertyName);
            queue.AddSongList(new List<KaraokeSong> { Song("a"), Song("b") }, SongQueueAddType.Last);

            queue.Clear();

            Assert.Empty(queue.Songs);
            Assert.Null(queue.CurrentSong);
            Assert.True(queue.SongQueueCleared);
            // Clear raises a change for CurrentSong, and SongQueueCleared records that the queue
            // was emptied.
            Assert.Contains(nameof(ISongQueue.CurrentSong), changed);
        }
    }
}
