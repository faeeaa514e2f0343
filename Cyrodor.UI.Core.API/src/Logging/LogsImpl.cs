/*
 * Writes log lines for named channels, each holding its own minimum level and set of prefixes,
 * created with defaults the first time the channel is seen. Every public logging call funnels into
 * one of two Log methods. These drop messages below the channel's level and otherwise build a line
 * of optional time, thread, name and level prefixes, then a space and the message, and hand it to
 * the current writer. The writer and per-channel settings can be changed at any time through
 * SetWriter, SetLevel and SetVerbose.
 */
using Cyrodor.UI.Core.API.Utils.Time;
using System;
using System.Collections.Concurrent;

namespace Cyrodor.UI.Core.API.Logging
{
    public class LogsImpl : ILogsImpl
    {
        /// <summary>
        /// A concurrent map, so channels can be looked up and added from several threads; a null
        /// channel name throws ArgumentNullException here.
        /// </summary>
        readonly ConcurrentDictionary<string, ChannelSetting> channelSettings = new ConcurrentDictionary<string, ChannelSetting>();

        /// <summary>
        /// Indexed by the numeric value of Level, so the enum's values must line up with this
        /// order, Debug through Critical.
        /// </summary>
        static readonly string[] LEVEL_PREFIX = { "DEBUG", "INFO", "WARNING", "ERROR", "CRITICAL" };

        private Action<string> logWriter;
        readonly ISystemTimeProvider timeProvider;

        public LogsImpl(ISystemTimeProvider systemTimeProvider)
        {
            // Console output is used until SetWriter replaces it.
            logWriter = Console.WriteLine;

            timeProvider = systemTimeProvider ?? throw new ArgumentNullException(nameof(systemTimeProvider));
        }

        public void Critical(string message, string channel)
        {
            Log(message, Level.Critical, channel);
        }

        public void Critical(Func<string> messageFunction, string channel)
        {
            Log(messageFunction, Level.Critical, channel);
        }

        public void Debug(string message, string channel)
        {
            Log(message, Level.Debug, channel);
        }

        public void Debug(Func<string> messageFunction, string channel)
        {
            Log(messageFunction, Level.Debug, channel);
        }

        public void Error(string message, string channel)
        {
            Log(message, Level.Error, channel);
        }

        public void Error(Func<string> messageFunction, string channel)
        {
            Log(messageFunction, Level.Error, channel);
        }

        public Level GetLevel(string channel)
        {
            var settings = GetChannelSetting(channel);
            return settings.Level;
        }

        public void Info(string message, string channel)
        {
            Log(message, Level.Info, channel);
        }

        public void Info(Func<string> messageFunction, string channel)
        {
            Log(messageFunction, Level.Info, channel);
        }

        public void SetLevel(Level level, string channel)
        {
            var settings = GetChannelSetting(channel);
            settings.Level = level;
        }

        public void SetVerbose(Prefixes prefixes, string channel)
        {
            var settings = GetChannelSetting(channel);
            settings.Prefixes = prefixes;
        }

        public void SetWriter(Action<string> writerDelegate)
        {
            // The delegate must not be null, because Log calls it without a check.
            logWriter = writerDelegate;
        }

        public void Warning(string message, string channel)
        {
            Log(message, Level.Warning, channel);
        }

        public void Warning(Func<string> messageFunction, string channel)
        {
            Log(messageFunction, Level.Warning, channel);
        }

        static string GetLevelPrefix(Level level, ChannelSetting channelSetting)
        {
            if (!channelSetting.Prefixes.HasValue(Prefixes.Level))
            {
                return "";
            }

            return "[" + LEVEL_PREFIX[(int)level] + "]";
        }

        static string GetNamePrefix(string channel, ChannelSetting channelSetting)
        {
            if (!channelSetting.Prefixes.HasValue(Prefixes.Name))
            {
                return "";
            }

            return "[" + channel + "]";
        }

        static string GetThreadIdPrefix(ChannelSetting channelSetting)
        {
            if (!channelSetting.Prefixes.HasValue(Prefixes.ThreadId))
            {
                return "";
            }

            // Uses the managed id of the thread making the log call.
            return $"[Thread: {System.Threading.Thread.CurrentThread.ManagedThreadId}]";
        }

        /// <summary>
        /// Creates a default setting the first time a channel is seen; if another thread stored one
        /// first, the update delegate keeps that stored value.
        /// </summary>
        ChannelSetting GetChannelSetting(string channel)
        {
            channelSettings.TryGetValue(channel, out ChannelSetting setting);
            if (setting == null)
            {
                setting = new ChannelSetting();
                channelSettings.AddOrUpdate(channel, setting, (string s, ChannelSetting s1) => s1);
            }

            return setting;
        }

        string GetTimePrefix(ChannelSetting channelSetting)
        {
            if (!channelSetting.Prefixes.HasValue(Prefixes.Time))
            {
                return "";
            }

            // Formatted with the invariant culture, so the prefix reads the same on every locale.
            return "[" + timeProvider.Now().ToString(System.Globalization.CultureInfo.InvariantCulture) + "]";
        }

        /// <summary>
        /// The function is invoked only when the level passes, so an expensive message costs
        /// nothing when filtered. With the default setting, Warning("x", "net") writes
        /// "[net][WARNING] x", while Info on that channel is dropped.
        /// </summary>
        void Log(Func<string> messageFunction, Level level, string channel)
        {
            var channelSetting = GetChannelSetting(channel);

            // This comparison relies on Level values rising with severity.
            if (level >= channelSetting.Level)
            {
                logWriter(GetTimePrefix(channelSetting)
                    + GetThreadIdPrefix(channelSetting)
                    + GetNamePrefix(channel, channelSetting)
                    + GetLevelPrefix(level, channelSetting)
                    + " " + messageFunction());
            }
        }

        void Log(string message, Level level, string channel)
        {
            var channelSetting = GetChannelSetting(channel);

            if (level >= channelSetting.Level)
            {
                logWriter(GetTimePrefix(channelSetting)
                    + GetThreadIdPrefix(channelSetting)
                    + GetNamePrefix(channel, channelSetting)
                    + GetLevelPrefix(level, channelSetting)
                    + " " + message);
            }
        }

        /// <summary>
        /// By default only the channel name and level prefixes are shown and only Warning and above
        /// pass, so Debug and Info stay silent until SetLevel lowers the level.
        /// </summary>
        private class ChannelSetting
        {
            public ChannelSetting()
            {
                Prefixes = Prefixes.Name | Prefixes.Level;
                Level = Level.Warning;
            }

            public Level Level { get; set; }

            public Prefixes Prefixes { get; set; }
        }
    }
}
