/*
 * Collects navigation log entries and turns them into a LogNavigationEvent proto request. Callers
 * add LogItem objects to LogItems, and GetData then copies each one, in list order, into a
 * GLogNavigation entry with a formatted event time and a think time in whole seconds.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Communication.Galaxie.Request.Parameters;

namespace Communication.Galaxie.Request.Implementation
{
    internal class LogNavigationEvent : BaseRequest
    {
        public LogNavigationEvent()
        {
            // LogItems has no setter, so the list created here is the only one, and callers fill
            // it through Add.
            LogItems = new List<LogItem>();
        }

        public virtual IList<LogItem> LogItems { get; }

        public override Exclusivity Exclusivity => Exclusivity.None;

        public override bool IsSessionDependant => false;

        public override string Path => "LogNavigationEvent";

        public override SequentialType SequentialType => SequentialType.NotSequential;

        public override ProtoBuf.IExtensible GetData()
        {
            com.cyrodor.galaxie.api.proto.LogNavigationEventRequest request =
                new com.cyrodor.galaxie.api.proto.LogNavigationEventRequest
                {
                    session_token = Token
                };

            foreach (LogItem item in LogItems)
            {
                // The event time uses the invariant culture, so digits and separators do not
                // depend on the device locale, and the literal T sits between the date and the
                // 24-hour time, with no fractional seconds or offset. Convert.ToInt32 rounds think
                // time to the nearest second with ties going to even, so 2.5 s becomes 2 and 3.5 s
                // becomes 4, and a duration beyond the Int32 range throws.
                com.cyrodor.galaxie.api.proto.GLogNavigation logItem =
                    new com.cyrodor.galaxie.api.proto.GLogNavigation
                    {
                        event_time = item.EventTime.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture),
                        destination = item.Destination,
                        @event = item.Event,
                        event_selected_option = item.EventSelectedOption,
                        source = item.Source,
                        think_time_sec = Convert.ToInt32(item.ThinkDuration.TotalSeconds)
                    };
                request.log_item.Add(logItem);
            }

            return request;
        }
    }
}
