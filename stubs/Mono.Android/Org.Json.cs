// Stand-in for the Android platform (Org.Json): there is no Android SDK here.
namespace Org.Json
{
    public class JSONObject : Java.Lang.Object { }
}
