// Stand-in for the AppsFlyer SDK behind the app's native library (com.cyrodor.musicnativebindingandroidlib.AppsflyerProxy): there is no attribution service here, so no conversion or attribution data arrives.
using System;
using Java.Interop;

namespace AppsFlyer
{
    /// <summary>The Java class the 004 binding calls: it keeps the key it is started with and the listener it is given.</summary>
    [JavaClassStandIn(Name)]
    public sealed class AppsflyerProxyClass : JavaClassStandIn
    {
        const string Name = "com/cyrodor/musicnativebindingandroidlib/AppsflyerProxy";

        readonly string uid = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() + "-" + Guid.NewGuid().ToString("N").Substring(0, 16);

        public AppsflyerProxyClass() : base(Name) { }

        public static string AppKey { get; private set; }
        public static object ConversionListener { get; private set; }
        public static bool DebugLog { get; private set; }

        public override object InvokeStatic(string member, object[] args)
        {
            switch (NameOf(member))
            {
                case "Start":
                    AppKey = (string)args[1];
                    return null;
                case "RegisterConversionListener":
                    ConversionListener = args[1];
                    return null;
                case "SetDebugLog":
                    DebugLog = (bool)args[0];
                    return null;
                case "getAppsFlyerUID":
                    return uid;
                default:
                    return base.InvokeStatic(member, args);
            }
        }
    }
}
