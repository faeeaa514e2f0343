/*
 * Builds the LogSessionEnd proto request with the session token, the session duration in whole
 * seconds and two optional timestamps. DateTime.MaxValue marks a timestamp as unset, and unset
 * timestamps are left out of the request.
 */
using com.cyrodor.galaxie.api.proto;
using System;
using System.Globalization;

namespace Communication.Galaxie.Request.Implementation
{
    internal class LogSessionEnd : BaseRequest
    {
        public override Exclusivity Exclusivity => Exclusivity.None;

        public override bool IsSessionDependant => false;

        public override string Path => "LogSessionEnd";

        public override SequentialType SequentialType => SequentialType.NotSequential;

        /// <summary>
        /// Defaults to DateTime.MaxValue, the unset marker that GetData checks for.
        /// </summary>
        public DateTime CurrentTime { private get; set; } = DateTime.MaxValue;

        public TimeSpan Duration { private get; set; }

        public DateTime EventTime { private get; set; } = DateTime.MaxValue;

        public override ProtoBuf.IExtensible GetData()
        {
            // Convert.ToInt32 rounds the duration to whole seconds with ties going to even, so
            // 90.5 s becomes 90.
            com.cyrodor.galaxie.api.proto.LogSessionEndRequest request =
                new com.cyrodor.galaxie.api.proto.LogSessionEndRequest
                {
                    duration_sec = Convert.ToInt32(Duration.TotalSeconds),
                    session_token = Token
                };

            // Any value below DateTime.MaxValue is formatted and sent, including a default
            // DateTime.
            if (CurrentTime < DateTime.MaxValue)
            {
                request.current_time = CurrentTime.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture);
            }

            if (EventTime < DateTime.MaxValue)
            {
                request.event_time = EventTime.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture);
            }

            return request;
        }
    }
}
