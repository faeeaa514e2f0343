// Stand-in for the Android platform (Android.Webkit, Android.Hardware, Android.Renderscripts,
// Android.Annotation): there is no Android SDK, browser engine or sensor here. A web view keeps the URL it
// is asked to load and tells its client that the page started and finished; sensor managers have no sensors
// unless a host adds them.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;

namespace Android.Webkit
{
    public class WebSettings : Java.Lang.Object
    {
        public bool JavaScriptEnabled { get; set; }
        public bool DomStorageEnabled { get; set; }
        public bool SaveFormData { get; set; }
        public bool LoadWithOverviewMode { get; set; }
        public bool UseWideViewPort { get; set; }
        public string UserAgentString { get; set; } = "Mozilla/5.0 (Linux; Android 13) stand-in";
    }

    public interface IWebResourceRequest : IJavaObject
    {
        Android.Net.Uri Url { get; }
        bool IsForMainFrame { get; }
        string Method { get; }
    }

    public class WebViewClient : Java.Lang.Object
    {
        public virtual void OnPageStarted(WebView view, string url, Bitmap favicon) { }
        public virtual void OnPageFinished(WebView view, string url) { }
        [Obsolete]
        public virtual bool ShouldOverrideUrlLoading(WebView view, string url) => false;
        public virtual bool ShouldOverrideUrlLoading(WebView view, IWebResourceRequest request) => false;
    }

    public class WebView : Android.Views.ViewGroup
    {
        WebViewClient client = new WebViewClient();

        public WebView(Context context) : base(context) { }
        public WebView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public WebSettings Settings { get; } = new WebSettings();
        public string Url { get; private set; }
        public bool CacheCleared { get; private set; }

        public void SetWebViewClient(WebViewClient value) => client = value ?? new WebViewClient();
        public WebViewClient WebViewClient => client;

        /// <summary>The client may take the load over; otherwise the page "loads" (started, then finished).</summary>
        public virtual void LoadUrl(string url)
        {
            if (client.ShouldOverrideUrlLoading(this, new Request(url))) return;
            Url = url;
            // OnPageStarted and OnPageFinished both run inside this call, on the calling thread;
            // on Android the load runs asynchronously and these callbacks arrive later.
            client.OnPageStarted(this, url, null);
            client.OnPageFinished(this, url);
        }

        public void LoadData(string data, string mimeType, string encoding) => LoadUrl("data:" + mimeType + "," + data);
        public void ClearCache(bool includeDiskFiles) => CacheCleared = includeDiskFiles;
        public void ClearHistory() { }
        /// <summary>
        /// Always false because no history is kept here; Android's reports whether an earlier page
        /// is in the back list, and GoBack then goes to it.
        /// </summary>
        public bool CanGoBack() => false;
        public void GoBack() { }
        public void StopLoading() { }
        public void Reload() { if (Url != null) LoadUrl(Url); }

        sealed class Request : Java.Lang.Object, IWebResourceRequest
        {
            public Request(string url) { Url = Android.Net.Uri.Parse(url); }
            public Android.Net.Uri Url { get; }
            public bool IsForMainFrame => true;
            public string Method => "GET";
        }
    }

    public interface IValueCallback : IJavaObject
    {
        void OnReceiveValue(Java.Lang.Object value);
    }

    public sealed class CookieManager : Java.Lang.Object
    {
        readonly Dictionary<string, string> cookies = new Dictionary<string, string>();
        public static CookieManager Instance { get; } = new CookieManager();
        /// <summary>
        /// Stores the whole value under the exact URL string and replaces any earlier value;
        /// Android's parses the cookie, keys it by domain and path, and merges it with other
        /// cookies by name.
        /// </summary>
        public void SetCookie(string url, string value) { lock (cookies) cookies[url] = value; }
        public string GetCookie(string url) { lock (cookies) return cookies.TryGetValue(url, out var v) ? v : null; }

        public void RemoveAllCookies(IValueCallback callback)
        {
            lock (cookies) cookies.Clear();
            // Reports true even when there was no cookie to remove; Android's reports whether any
            // cookies were removed.
            callback?.OnReceiveValue(true);
        }

        public void Flush() { }
    }
}

namespace Android.Hardware
{
    public enum SensorType { Accelerometer = 1, MagneticField = 2, Orientation = 3, Gyroscope = 4, Light = 5, Proximity = 8, Gravity = 9 }

    public enum SensorDelay { Fastest = 0, Game = 1, Ui = 2, Normal = 3 }

    public enum SensorStatus { Unreliable = 0, AccuracyLow = 1, AccuracyMedium = 2, AccuracyHigh = 3 }

    public class Sensor : Java.Lang.Object
    {
        public Sensor(SensorType type) { Type = type; }
        public SensorType Type { get; }
    }

    public class SensorEvent : Java.Lang.Object
    {
        public SensorEvent(Sensor sensor, float[] values) { Sensor = sensor; Values = values; }
        public Sensor Sensor { get; }
        public IList<float> Values { get; }
        public long Timestamp { get; set; }
    }

    public interface ISensorEventListener : IJavaObject
    {
        void OnAccuracyChanged(Sensor sensor, [GeneratedEnum] SensorStatus accuracy);
        void OnSensorChanged(SensorEvent e);
    }

    public class SensorManager : Java.Lang.Object
    {
        readonly Dictionary<SensorType, Sensor> sensors = new Dictionary<SensorType, Sensor>();
        readonly List<KeyValuePair<ISensorEventListener, Sensor>> listeners = new List<KeyValuePair<ISensorEventListener, Sensor>>();

        /// <summary>A host gives the device a sensor.</summary>
        public Sensor AddSensor(SensorType type) => sensors[type] = new Sensor(type);

        public Sensor GetDefaultSensor(SensorType type) => sensors.TryGetValue(type, out var s) ? s : null;

        public bool RegisterListener(ISensorEventListener listener, Sensor sensor, SensorDelay samplingPeriod) => RegisterListener(listener, sensor, samplingPeriod, 0);

        /// <summary>
        /// The sampling period and report latency are ignored here; Android's uses them to set how
        /// often readings are delivered.
        /// </summary>
        public bool RegisterListener(ISensorEventListener listener, Sensor sensor, SensorDelay samplingPeriod, int maxReportLatencyUs)
        {
            if (sensor == null) return false;
            listeners.Add(new KeyValuePair<ISensorEventListener, Sensor>(listener, sensor));
            return true;
        }

        public void UnregisterListener(ISensorEventListener listener) => listeners.RemoveAll(kv => kv.Key == listener);

        /// <summary>A host feeds a reading to the listeners of that sensor.</summary>
        public void Report(SensorType type, params float[] values)
        {
            foreach (var kv in listeners.ToArray())
            {
                if (kv.Value.Type == type) kv.Key.OnSensorChanged(new SensorEvent(kv.Value, values));
            }
        }

        /// <summary>Rotation matrix (3x3 or 4x4) from gravity and the geomagnetic field; false in free fall or near the magnetic pole.</summary>
        public static bool GetRotationMatrix(float[] R, float[] I, float[] gravity, float[] geomagnetic)
        {
            float ax = gravity[0], ay = gravity[1], az = gravity[2];
            var normsqA = ax * ax + ay * ay + az * az;
            const float g = 9.81f;
            if (normsqA < 0.01f * g * g) return false;
            float ex = geomagnetic[0], ey = geomagnetic[1], ez = geomagnetic[2];
            float hx = ey * az - ez * ay, hy = ez * ax - ex * az, hz = ex * ay - ey * ax;
            var normH = (float)Math.Sqrt(hx * hx + hy * hy + hz * hz);
            if (normH < 0.1f) return false;
            var invH = 1f / normH;
            hx *= invH; hy *= invH; hz *= invH;
            var invA = 1f / (float)Math.Sqrt(normsqA);
            ax *= invA; ay *= invA; az *= invA;
            float mx = ay * hz - az * hy, my = az * hx - ax * hz, mz = ax * hy - ay * hx;
            if (R != null)
            {
                if (R.Length == 9)
                {
                    R[0] = hx; R[1] = hy; R[2] = hz;
                    R[3] = mx; R[4] = my; R[5] = mz;
                    R[6] = ax; R[7] = ay; R[8] = az;
                }
                else if (R.Length == 16)
                {
                    R[0] = hx; R[1] = hy; R[2] = hz; R[3] = 0;
                    R[4] = mx; R[5] = my; R[6] = mz; R[7] = 0;
                    R[8] = ax; R[9] = ay; R[10] = az; R[11] = 0;
                    R[12] = 0; R[13] = 0; R[14] = 0; R[15] = 1;
                }
            }
            return true;
        }

        /// <summary>Azimuth, pitch and roll (radians) from a rotation matrix.</summary>
        public static float[] GetOrientation(float[] R, float[] values)
        {
            if (R.Length == 9)
            {
                values[0] = (float)Math.Atan2(R[1], R[4]);
                values[1] = (float)Math.Asin(-R[7]);
                values[2] = (float)Math.Atan2(-R[6], R[8]);
            }
            else
            {
                values[0] = (float)Math.Atan2(R[1], R[5]);
                values[1] = (float)Math.Asin(-R[9]);
                values[2] = (float)Math.Atan2(-R[8], R[10]);
            }
            return values;
        }
    }
}

namespace Android.Renderscripts
{
    public class RenderScript : Java.Lang.Object
    {
        RenderScript() { }
        public static RenderScript Create(Android.Content.Context context) => new RenderScript();
    }
}

namespace Android.Annotation
{
    [AttributeUsage(AttributeTargets.All)]
    public sealed class TargetApiAttribute : Attribute
    {
        public int Value { get; set; }
    }
}
