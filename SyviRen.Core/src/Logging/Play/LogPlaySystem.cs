/*
 * Tracks the song currently playing and turns each finished play into an "event_song_play"
 * analytics event plus a call to the play-log strategy. StartLog opens one current item and
 * notifies the strategy; StopLog works out how many seconds were played and hands the item to
 * LogSong. LogFullSong logs a complete play at once without becoming the current item. Starting or
 * fully logging a song first stops any open play, so at most one play is open at a time.
 */
using System;
using Communication.Galaxie.Model;
using Communication.Galaxie.Request.Parameters;
using Cyrodor.UI.Core.API.Utils.Time;
using System.Collections.Generic;

namespace SyviRen.Core.Logging.Play
{
    public class LogPlaySystem : ILogPlaySystem
    {
        /// <summary>
        /// Null while no play is open; only StartLog sets it.
        /// </summary>
        private LogPlayItem currentSongItem;
        private readonly ILogEvents logEvents;
        private readonly ILogPlayStrategy logPlayStrategy;
        private readonly ISystemTimeProvider timeProvider;

        public LogPlaySystem(ILogPlayStrategy logPlayStrategy, ILogEvents logEvents, ISystemTimeProvider timeProvider)
        {
            this.timeProvider = timeProvider ?? throw new ArgumentNullException(nameof(timeProvider));
            this.logPlayStrategy = logPlayStrategy ?? throw new ArgumentNullException(nameof(logPlayStrategy));
            this.logEvents = logEvents ?? throw new ArgumentNullException(nameof(logEvents));
        }

        public void LogFullSong(KaraokePlayInfo songInfo)
        {
            if(songInfo is null)
                return;

            if(currentSongItem is not null)
                StopLog();

            var logSongItem = CreateLogPlayItem(songInfo);
            // A full play counts as the whole song, so a zero SongDuration leads to Cancel instead
            // of a logged play.
            logSongItem.DurationPlayed = logSongItem.SongDuration;

            logPlayStrategy.OnLogStart(logSongItem);
            LogSong(logSongItem);
        }

        public void StartLog(KaraokePlayInfo songInfo)
        {
            // A repeat start for the same song, mix type and theme is ignored, so the open play
            // keeps its original start time.
            if(songInfo is null || IsSameSong(songInfo))
                return;

            if(currentSongItem is not null)
                StopLog();

            currentSongItem = CreateLogPlayItem(songInfo);
            logPlayStrategy.OnLogStart(currentSongItem);
        }

        public void StopLog()
        {
            var song = currentSongItem;
            // Clearing the field before logging makes a second StopLog return early instead of
            // logging the same item again.
            currentSongItem = null;

            if(song is null)
                return;

            var diff = timeProvider.Now() - song.StartTime;
            // Under one second counts as nothing; otherwise Convert.ToInt32 rounds to the nearest
            // integer with halves to even, e.g. start 10:00:00 and stop 10:00:45.6 give 46
            // seconds, and 2.5 seconds give 2.
            var duration = diff.TotalSeconds < 1d ? 0d : diff.TotalSeconds;
            song.DurationPlayed = Convert.ToInt32(duration);

            // Capped at the song length, e.g. 46 seconds played of a 40-second song are logged as
            // 40.
            if(song.DurationPlayed > song.SongDuration)
            {
                song.DurationPlayed = song.SongDuration;
            }

            LogSong(song);
        }

        private LogPlayItem CreateLogPlayItem(KaraokePlayInfo songInfo)
        {
            return new LogPlayItem()
            {
                SongId = songInfo.SongId,
                MixType = songInfo.MixType,
                MixTypeRequested = songInfo.MixTypeRequested,
                Theme = songInfo.ThemeType,
                ThemeRequested = songInfo.ThemeTypeRequested,
                KaraokeAssetAccess = songInfo.AssetAccess,
                StartTime = timeProvider.Now(),
                SongDuration = songInfo.DurationInSec,
                DurationPlayed = 0
            };
        }

        private bool IsSameSong(KaraokePlayInfo songInfo)
        {
            // Requested mix type and theme are not compared, so a change only in those fields
            // still counts as the same song.
            return currentSongItem is not null && currentSongItem.SongId == songInfo.SongId
                                               && currentSongItem.MixType == songInfo.MixType
                                               && currentSongItem.Theme == songInfo.ThemeType;
        }

        private void LogSong(LogPlayItem songInfos)
        {
            // Plays with no played time are cancelled with the strategy instead of being reported.
            if(songInfos.DurationPlayed > 0)
            {
                LogEventStringItem songIdItem = new LogEventStringItem("song_id", songInfos.SongId);
                LogEventStringItem mixTypeItem = new LogEventStringItem("mix_type", songInfos.MixType.ToString());
                LogEventStringItem mixTypeRequestedItem = new LogEventStringItem("mix_type_requested", songInfos.MixTypeRequested.ToString());
                LogEventStringItem themeItem = new LogEventStringItem("theme", songInfos.Theme.ToString());
                LogEventStringItem themeRequestedItem = new LogEventStringItem("theme_requested", songInfos.ThemeRequested.ToString());
                LogEventStringItem karaokeAssetAccessItem = new LogEventStringItem("karaoke_asset_access", songInfos.KaraokeAssetAccess.ToString());
                LogEventStringItem startTimeItem = new LogEventStringItem("start_time", songInfos.StartTime.ToString());
                LogEventIntItem songDurationItem = new LogEventIntItem("song_duration", songInfos.SongDuration);
                LogEventIntItem durationPlayedItem = new LogEventIntItem("duration_played", songInfos.DurationPlayed);
                
                logEvents?.MakeSimpleLogEvent("event_song_play", new List<ILogEventItem> { songIdItem, mixTypeItem,mixTypeRequestedItem, themeItem,themeRequestedItem,karaokeAssetAccessItem, startTimeItem, songDurationItem, durationPlayedItem });
                logPlayStrategy.OnLogStop(songInfos);
            }
            else
            {
                logPlayStrategy.Cancel(songInfos);
            }
        }

        protected virtual void Dispose(bool disposing)
        {
            if(disposing)
            {
                // Drops an open play without logging it.
                currentSongItem = null;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
