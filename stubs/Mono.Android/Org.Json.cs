// Stand-in for the Android platform (Org.Json): there is no Android SDK here; JSON is parsed and written by Newtonsoft.Json.
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Org.Json
{
    public class JSONException : Java.Lang.Exception
    {
        public JSONException(string message) : base(message) { }
    }

    /// <summary>A JSON object; text that is not a JSON object throws JSONException.</summary>
    public class JSONObject : Java.Lang.Object
    {
        readonly JObject value;

        public JSONObject() { value = new JObject(); }

        public JSONObject(string json)
        {
            try
            {
                value = JObject.Parse(json);
            }
            catch (JsonException e)
            {
                throw new JSONException(e.Message);
            }
        }

        public override string ToString() => value.ToString(Formatting.None);
    }
}
