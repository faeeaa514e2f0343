using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using Communication.Galaxie.Model;
using Cyrodor.UI.Core.API.Utils;

namespace SyviRen.Core.Player
{
    /// <summary>
    /// The songs queued to sing, in order, and the one that plays now. A song stands in the queue
    /// once; at most MaxSongs songs are queued. Songs and CurrentSong are raised on every change.
    /// </summary>
    public class SongQueue : NotifyProperty, ISongQueue
    {
        private KaraokeSong currentSong;
        private int maxSongs = int.MaxValue;
        private bool songQueueCleared;
        private IImmutableList<KaraokeSong> songs = ImmutableList<KaraokeSong>.Empty;

        public KaraokeSong CurrentSong
        {
            get => currentSong;
            set
            {
                // Only a queued song, or none, can be the current one.
                if (value != null && !songs.Contains(value))
                {
                    return;
                }

                if (ReferenceEquals(currentSong, value))
                {
                    return;
                }

                currentSong = value;
                NotifyPropertyChanged(nameof(CurrentSong));
            }
        }

        public int MaxSongs
        {
            get => maxSongs;
            set
            {
                if (value == maxSongs)
                {
                    return;
                }

                maxSongs = value;
                NotifyPropertyChanged(nameof(MaxSongs));
            }
        }

        public bool SongQueueCleared
        {
            get => songQueueCleared;
            set
            {
                if (value == songQueueCleared)
                {
                    return;
                }

                songQueueCleared = value;
                NotifyPropertyChanged(nameof(SongQueueCleared));
            }
        }

        public IImmutableList<KaraokeSong> Songs
        {
            get => songs;
            private set
            {
                songs = value;
                NotifyPropertyChanged(nameof(Songs));
            }
        }

        /// <summary>
        /// Queues the song right after the current one; an empty queue makes it current.
        /// </summary>
        public bool AddAfter(KaraokeSong karaokeSong)
        {
            return Insert(karaokeSong, songs.IndexOf(currentSong) + 1, false);
        }

        public bool AddAtEnd(KaraokeSong karaokeSong)
        {
            return Insert(karaokeSong, songs.Count, false);
        }

        /// <summary>
        /// Queues the song right after the current one and makes it current, so it plays now.
        /// </summary>
        public bool AddNow(KaraokeSong karaokeSong)
        {
            return Insert(karaokeSong, songs.IndexOf(currentSong) + 1, true);
        }

        public void AddSongList(List<KaraokeSong> list, SongQueueAddType addType)
        {
            List<KaraokeSong> newSongs = NewSongs(list);
            if (newSongs.Count == 0 || !CanAddSongList(list))
            {
                return;
            }

            int index = addType == SongQueueAddType.Last ? songs.Count : songs.IndexOf(currentSong) + 1;
            Songs = songs.InsertRange(index, newSongs);
            SongQueueCleared = false;

            // Now plays the first song of the list; the other kinds only start an empty queue.
            if (addType == SongQueueAddType.Now || currentSong == null)
            {
                CurrentSong = newSongs[0];
            }
        }

        public bool CanAddSong(KaraokeSong karaokeSong)
        {
            return karaokeSong != null && (songs.Contains(karaokeSong) || songs.Count < maxSongs);
        }

        public bool CanAddSongList(List<KaraokeSong> list)
        {
            return list != null && songs.Count + NewSongs(list).Count <= maxSongs;
        }

        public void Clear()
        {
            CurrentSong = null;
            Songs = ImmutableList<KaraokeSong>.Empty;
            SongQueueCleared = true;
        }

        public bool Load(IList<KaraokeSong> songList)
        {
            return Load(songList, 0);
        }

        /// <summary>
        /// Replaces the queue with the list, keeping at most MaxSongs songs, and makes the song at
        /// currentSongIndex current, or the first one when the index is out of range.
        /// </summary>
        public bool Load(IList<KaraokeSong> songList, int currentSongIndex)
        {
            if (songList == null)
            {
                return false;
            }

            List<KaraokeSong> loaded = songList.Where(song => song != null).Distinct().Take(maxSongs).ToList();
            CurrentSong = null;
            Songs = loaded.ToImmutableList();
            SongQueueCleared = false;
            if (loaded.Count > 0)
            {
                CurrentSong = currentSongIndex >= 0 && currentSongIndex < loaded.Count ? loaded[currentSongIndex] : loaded[0];
            }

            return loaded.Count > 0;
        }

        /// <summary>
        /// Moves a queued song so that it stands before the song now at indexToMoveTo; the count
        /// of songs as index moves it to the end.
        /// </summary>
        public bool MoveTo(KaraokeSong karaokeSong, int indexToMoveTo)
        {
            int index = songs.IndexOf(karaokeSong);
            if (index < 0)
            {
                return false;
            }

            if (indexToMoveTo > index)
            {
                indexToMoveTo--;
            }

            IImmutableList<KaraokeSong> withoutSong = songs.RemoveAt(index);
            indexToMoveTo = System.Math.Max(0, System.Math.Min(indexToMoveTo, withoutSong.Count));
            if (indexToMoveTo == index)
            {
                return false;
            }

            Songs = withoutSong.Insert(indexToMoveTo, karaokeSong);
            return true;
        }

        /// <summary>
        /// Removes a queued song; when it was current, the song after it becomes current, or the
        /// one before it when it was the last.
        /// </summary>
        public bool Remove(KaraokeSong karaokeSong)
        {
            int index = songs.IndexOf(karaokeSong);
            if (index < 0)
            {
                return false;
            }

            IImmutableList<KaraokeSong> remaining = songs.RemoveAt(index);
            KaraokeSong nextCurrent = currentSong;
            if (ReferenceEquals(karaokeSong, currentSong))
            {
                nextCurrent = remaining.Count == 0 ? null : remaining[System.Math.Min(index, remaining.Count - 1)];
            }

            Songs = remaining;
            if (!ReferenceEquals(nextCurrent, currentSong))
            {
                currentSong = nextCurrent;
                NotifyPropertyChanged(nameof(CurrentSong));
            }

            return true;
        }

        private bool Insert(KaraokeSong karaokeSong, int index, bool makeCurrent)
        {
            if (karaokeSong == null)
            {
                return false;
            }

            if (songs.Contains(karaokeSong))
            {
                // A queued song is moved to the place asked instead of being queued twice.
                MoveTo(karaokeSong, index);
            }
            else
            {
                if (songs.Count >= maxSongs)
                {
                    return false;
                }

                Songs = songs.Insert(System.Math.Min(index, songs.Count), karaokeSong);
                SongQueueCleared = false;
            }

            if (makeCurrent || currentSong == null)
            {
                CurrentSong = karaokeSong;
            }

            return true;
        }

        private List<KaraokeSong> NewSongs(IEnumerable<KaraokeSong> list)
        {
            return list == null
                ? new List<KaraokeSong>()
                : list.Where(song => song != null && !songs.Contains(song)).Distinct().ToList();
        }
    }
}
