// Stand-in for the Android platform (Org.Json): there is no Android SDK here; the text is kept as given.
namespace Org.Json
{
    public class JSONObject : Java.Lang.Object
    {
        private readonly string json;

        public JSONObject(string json)
        {
            var text = json?.Trim();
            if (text == null || !text.StartsWith("{") || !text.EndsWith("}"))
            {
                throw new JSONException("Value " + json + " cannot be converted to JSONObject");
            }

            this.json = text;
        }

        public override string ToString() => json;
    }

    public class JSONException : Java.Lang.Exception
    {
        public JSONException(string message) : base(message) { }
    }
}
