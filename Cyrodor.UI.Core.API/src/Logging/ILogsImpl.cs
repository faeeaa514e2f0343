/*
 * Logging back end with a level and prefixes per channel. Each severity has one overload taking a
 * ready string and one taking a Func<string>, which leaves it to the implementation when, or
 * whether, the message text is built. SetWriter sends output to a delegate, and GetLevel and
 * SetLevel read and change a channel's threshold.
 */
using System;

namespace Cyrodor.UI.Core.API.Logging
{
    public interface ILogsImpl
    {
        void Critical(string message, string channel);
        void Critical(Func<string> messageFunction, string channel);

        void Debug(string message, string channel);
        void Debug(Func<string> messageFunction, string channel);

        void Error(string message, string channel);
        void Error(Func<string> messageFunction, string channel);

        Level GetLevel(string channel);

        void Info(string message, string channel);
        void Info(Func<string> messageFunction, string channel);

        void SetLevel(Level level, string channel);

        void SetVerbose(Prefixes prefixes, string channel);

        void SetWriter(Action<string> writerDelegate);

        void Warning(string message, string channel);
        void Warning(Func<string> messageFunction, string channel);
    }

    /// <summary>
    /// Declaration order gives Debug the implicit value 0, rising to Critical at 4.
    /// </summary>
    public enum Level
    {
        Debug,
        Info,
        Warning,
        Error,
        Critical
    }

    /// <summary>
    /// A flags enum, so prefixes combine bitwise: Name | Time is 9, and None adds nothing.
    /// </summary>
    [System.Flags]
    public enum Prefixes
    {
        None = 0,
        Name = 1 << 0,          // 1
        Level = 1 << 1,         // 2
        ThreadId = 1 << 2,      // 4
        Time = 1 << 3,          // 8
    }
}
