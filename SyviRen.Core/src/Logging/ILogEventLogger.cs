/*
 * Declares analytics logging. It covers a plain event with options and a navigation event with
 * source, destination and page uptime. User properties are set by name.
 */
using System;
using System.Collections.Generic;
using Communication.Galaxie.Model;
using SyviRen.Core.Model;

namespace SyviRen.Core.Logging
{
    public interface ILogEventLogger
    {
        void LogEvent(DateTime eventTimestamp, string eventName, List<ILogEventItem> eventOptions);
        void LogEvent(DateTime eventTimestamp, string source, string destination, string eventName, List<ILogEventItem> navigationEventOptions, TimeSpan pageUptime);
        void SetUserProperties(string propertyName, string value);
    }
}
