// Stand-in for the Android platform (Android.Util, Android.Net, Android.Database, Android.Provider, Java.Util):
// there is no Android SDK here.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;

namespace Android.Util
{
    public interface IAttributeSet : IJavaObject
    {
        int AttributeCount { get; }
        string GetAttributeValue(string namespaceName, string name);
    }

    public class DisplayMetrics : Java.Lang.Object
    {
        public float Density { get; set; } = 2f;
        public float ScaledDensity { get; set; } = 2f;
        public int DensityDpi { get; set; } = 320;
        public int WidthPixels { get; set; } = 720;
        public int HeightPixels { get; set; } = 1280;
        public float Xdpi { get; set; } = 320f;
        public float Ydpi { get; set; } = 320f;
    }

    public enum ComplexUnitType { Px = 0, Dip = 1, Sp = 2, Pt = 3, In = 4, Mm = 5 }

    public class TypedValue : Java.Lang.Object
    {
        public int Data;
        public int ResourceId;
        public int Type;

        public static float ApplyDimension(ComplexUnitType unit, float value, DisplayMetrics metrics)
        {
            switch (unit)
            {
                case ComplexUnitType.Dip: return value * metrics.Density;
                case ComplexUnitType.Sp: return value * metrics.ScaledDensity;
                case ComplexUnitType.Pt: return value * metrics.Xdpi / 72f;
                case ComplexUnitType.In: return value * metrics.Xdpi;
                case ComplexUnitType.Mm: return value * metrics.Xdpi / 25.4f;
                default: return value;
            }
        }
    }

    public static class StateSet
    {
        public static readonly int[] WildCard = new int[0];
        public static readonly int[] NothingLikeThis = { 0 };

        /// <summary>True when every state of stateSpec holds in stateSet (negative ids: must not hold).</summary>
        public static bool StateSetMatches(int[] stateSpec, int[] stateSet)
        {
            foreach (var spec in stateSpec)
            {
                if (spec == 0) break;
                var has = Array.IndexOf(stateSet ?? WildCard, System.Math.Abs(spec)) >= 0;
                if (spec > 0 != has) return false;
            }
            return true;
        }
    }

    public static class Log
    {
        public static int Debug(string tag, string msg) { Console.WriteLine("D/" + tag + ": " + msg); return 0; }
        public static int Info(string tag, string msg) { Console.WriteLine("I/" + tag + ": " + msg); return 0; }
        public static int Warn(string tag, string msg) { Console.WriteLine("W/" + tag + ": " + msg); return 0; }
        public static int Error(string tag, string msg) { Console.WriteLine("E/" + tag + ": " + msg); return 0; }
    }
}

namespace Android.Net
{
    public class Uri : Java.Lang.Object
    {
        readonly string value;
        Uri(string value) { this.value = value; }
        public static Uri Parse(string uriString) => new Uri(uriString);
        public string Scheme => value.IndexOf(':') > 0 ? value.Substring(0, value.IndexOf(':')) : null;
        public override string ToString() => value;
    }
}

namespace Android.Database
{
    public class ContentObserver : Java.Lang.Object
    {
        public ContentObserver(Android.OS.Handler handler) { Handler = handler; }
        public Android.OS.Handler Handler { get; }
        public virtual void OnChange(bool selfChange) { }
        public virtual bool DeliverSelfNotifications() => false;

        public void DispatchChange(bool selfChange)
        {
            if (Handler != null) Handler.Post(() => OnChange(selfChange));
            else OnChange(selfChange);
        }
    }
}

namespace Android.Provider
{
    public static class Settings
    {
        static readonly Dictionary<string, string> values = new Dictionary<string, string>();

        public static class System
        {
            public const string AccelerometerRotation = "accelerometer_rotation";
            public static Android.Net.Uri GetUriFor(string name) => Android.Net.Uri.Parse("content://settings/system/" + name);

            public static int GetInt(ContentResolver resolver, string name, int def)
            {
                lock (values) return values.TryGetValue(name, out var v) && int.TryParse(v, out var i) ? i : def;
            }

            public static bool PutInt(ContentResolver resolver, string name, int value)
            {
                lock (values) values[name] = value.ToString();
                resolver?.NotifyChange(GetUriFor(name), null);
                return true;
            }
        }

        public static class Secure
        {
            public const string AndroidId = "android_id";

            public static string GetString(ContentResolver resolver, string name)
            {
                lock (values)
                {
                    if (!values.TryGetValue("secure/" + name, out var v) && name == AndroidId)
                    {
                        v = Guid.NewGuid().ToString("N").Substring(0, 16);
                        values["secure/" + name] = v;
                    }
                    return v;
                }
            }
        }
    }
}

namespace Java.Util
{
    public class Locale : Java.Lang.Object
    {
        public Locale(string language, string country = "") { Language = language; Country = country; }
        public static Locale Default { get; set; } = new Locale("en", "US");
        public string Language { get; }
        public string Country { get; }
        public override string ToString() => string.IsNullOrEmpty(Country) ? Language : Language + "_" + Country;
    }
}

namespace Android.Telephony
{
    /// <summary>The device has no SIM card here.</summary>
    public class TelephonyManager : Java.Lang.Object
    {
        public string SimOperatorName { get; set; } = "";
        public string NetworkOperatorName { get; set; } = "";
    }
}
