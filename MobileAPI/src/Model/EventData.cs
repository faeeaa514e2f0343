using Newtonsoft.Json.Linq;

namespace MobileAPI.Model
{
    /// <summary>
    /// One app event in a batch log: its name, payload, time and the context it happened in.
    /// </summary>
    public class EventData
    {
        public string EventType { get; set; }

        public ConnectionType ConnectionType { get; set; }

        public JObject Document { get; set; }

        public string EventTime { get; set; }

        public SessionInfo SessionInfo { get; set; }

        public string UtcOffset { get; set; }
    }
}
