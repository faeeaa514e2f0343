/*
 * Builds a navigation log request for use before a session exists, so it carries the product,
 * language, device id, platform and client time instead of a session token. Callers set those
 * values and add entries to LogItems. GetData then copies every entry, in order, into a
 * GLogNavigation, using the same time format and rounding as the session-based log request.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Communication.Galaxie.Request.Parameters;

namespace Communication.Galaxie.Request.Implementation
{
    internal class LogNavigationEventWithoutSession : BaseRequest
    {
        public LogNavigationEventWithoutSession()
        {
            // This is the only list instance; it has no setter, so entries are added to it
            // directly.
            LogItems = new List<LogItem>();
        }

        /// <summary>
        /// ClientTime is sent as current_time. A default DateTime is formatted and sent as it is,
        /// not left out.
        /// </summary>
        public virtual DateTime ClientTime { private get; set; }

        public virtual string DeviceId { private get; set; }

        public virtual string Language { private get; set; }

        public virtual IList<LogItem> LogItems { get; }

        public virtual PlatformType Platform { private get; set; }

        public virtual string Product { private get; set; }

        public override Exclusivity Exclusivity => Exclusivity.None;

        public override bool IsSessionDependant => false;

        public override string Path => "LogNavigationEventBeforeSession";

        public override SequentialType SequentialType => SequentialType.NotSequential;

        public override ProtoBuf.IExtensible GetData()
        {
            // No session_token is set here; the request identifies itself through the device id,
            // product and platform.
            com.cyrodor.galaxie.api.proto.LogNavigationEventBeforeSessionRequest request =
                new com.cyrodor.galaxie.api.proto.LogNavigationEventBeforeSessionRequest
                {
                    product = new com.cyrodor.galaxie.api.proto.GProduct { name = Product },
                    language_code = Language,
                    device_id = DeviceId,
                    platform = Platform.ToProtoPlatform(),
                    current_time = ClientTime.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture)
                };

            foreach (LogItem item in LogItems)
            {
                // Convert.ToInt32 rounds think time to whole seconds with ties going to even, so
                // 1.5 s gives 2 and 0.5 s gives 0. Values outside the Int32 range throw
                // OverflowException.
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
