using Newtonsoft.Json.Linq;

namespace MobileAPI.Additions.Model
{
    /// <summary>
    /// An app event for the data lake: its name and JSON payload, fixed by each subclass.
    /// </summary>
    public abstract class DataLakeLog
    {
        protected DataLakeLog(string eventName, JObject data)
        {
            EventName = eventName;
            Data = data;
        }

        public string EventName { get; }

        public JObject Data { get; }
    }
}
