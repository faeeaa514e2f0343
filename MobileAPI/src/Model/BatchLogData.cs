using System.Collections.Generic;

namespace MobileAPI.Model
{
    /// <summary>
    /// A batch of app events posted to the data lake, with the app and device they come from.
    /// </summary>
    public class BatchLogData
    {
        public BatchLogData(HeaderInfo headerInfo, string clientSendTime, List<EventData> events)
        {
            HeaderInfo = headerInfo;
            ClientSendTime = clientSendTime;
            Events = events;
        }

        public HeaderInfo HeaderInfo { get; set; }

        public string ClientSendTime { get; set; }

        public List<EventData> Events { get; set; }
    }
}
