using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using SyviRen.Android;
using SyviRen.Core.Settings;

namespace AndroidHost
{
    /// <summary>
    /// Does Android's part for the app and no more: the main looper with its synchronization
    /// context, the application and its one activity through their lifecycle, and the screen read
    /// as text and touched by the texts it shows.
    /// </summary>
    public sealed class Host
    {
        // The names of the preferences file and keys the app's AppSettings reads.
        private const string UserSettingsFile = "userSettings";
        private const string ApiBaseUrlKey = "AppsSettings_ApiBaseUrl";
        private const string HttpsEnabledKey = "AppsSettings_HttpsEnabled";

        private static readonly HostWindowManager WindowManager = new HostWindowManager();

        private EditText typingTarget;

        private Host(SKApplication application, MainActivity activity)
        {
            Application = application;
            Activity = activity;
        }

        public SKApplication Application { get; }

        public MainActivity Activity { get; }

        /// <summary>
        /// Starts the app on the calling thread, which becomes its main thread, against the backend
        /// at serverUrl (e.g. "http://127.0.0.1:5139/").
        /// </summary>
        public static Host Start(string serverUrl)
        {
            Looper.PrepareMainLooper();
            SynchronizationContext.SetSynchronizationContext(new LooperSynchronizationContext());
            // The app ships as a phone: values/bools.xml.
            global::Android.Content.Res.Resources.Booleans[Resource.Boolean.is_tablet] = false;
            Context.SystemServices[Context.WindowService] = WindowManager;

            var application = new SKApplication(IntPtr.Zero, JniHandleOwnership.DoNotTransfer);
            var apiBase = new Uri(new Uri(serverUrl), "api/");
            var apiBaseUrl = apiBase.Authority + apiBase.AbsolutePath;
            application.GetSharedPreferences(UserSettingsFile, FileCreationMode.Private).Edit()
                .PutString(ApiBaseUrlKey, apiBaseUrl)
                .PutBoolean(HttpsEnabledKey, false)
                .Commit();
            application.OnCreate();
            // One DLNA renderer is on the network: a stand-in TV that logs the commands it gets.
            Com.Connectsdk.Discovery.DiscoveryManager.Instance.AddDevice(new Com.Connectsdk.Device.ConnectableDevice(
                "uuid:living-room-tv", "Living room singcast", new Com.Connectsdk.Service.StandInRenderer()));
            // A production build reads no server address from the preferences, so the same two
            // settings are also set on the loaded AppSettings, as the app's developer settings do.
            var settings = application.Container.GetService<AppSettings>();
            settings.ApiBaseUrl = apiBaseUrl;
            settings.HttpsEnabled = false;
            // The MobileAPI's address has no setting of its own: its client builds it from the
            // environment the API base names, so its configuration gets the same backend.
            application.Container.GetService<Communication.AppServer.IAppServerFactory>();
            ((MobileAPI.Client.Configuration)MobileAPI.Client.GlobalConfiguration.Instance).BasePath = serverUrl.TrimEnd('/');

            var activity = new MainActivity();
            activity.PerformCreate(null);
            activity.PerformStart();
            activity.PerformResume();
            activity.OnWindowFocusChanged(true);
            return new Host(application, activity);
        }

        /// <summary>
        /// Runs the main looper until nothing has run for quietMs, or maxMs have passed.
        /// </summary>
        public void Settle(int quietMs = 1500, int maxMs = 20000)
        {
            var total = Stopwatch.StartNew();
            var quiet = Stopwatch.StartNew();
            while (quiet.ElapsedMilliseconds < quietMs && total.ElapsedMilliseconds < maxMs)
            {
                if (Looper.PumpMain() > 0)
                {
                    DrawFrame();
                    quiet.Restart();
                }
                else
                {
                    Thread.Sleep(10);
                }
            }
        }

        /// <summary>
        /// Settles as above, again while the screen shows no text yet (a loading screen), for at
        /// most maxMs.
        /// </summary>
        public void SettleUntilShown(int maxMs = 30000)
        {
            var total = Stopwatch.StartNew();
            Settle();
            while (ScreenTexts().Count == 0 && total.ElapsedMilliseconds < maxMs)
            {
                Settle(500, 2000);
            }
        }

        /// <summary>
        /// What the display does each frame: the activity's window and the windows added over it
        /// are measured to the screen, laid out and drawn.
        /// </summary>
        public void DrawFrame()
        {
            foreach (var root in Windows())
            {
                var metrics = global::Android.Content.Res.Resources.System.DisplayMetrics;
                root.Measure(View.MeasureSpec.MakeMeasureSpec(metrics.WidthPixels, MeasureSpecMode.Exactly),
                    View.MeasureSpec.MakeMeasureSpec(metrics.HeightPixels, MeasureSpecMode.Exactly));
                root.Layout(0, 0, metrics.WidthPixels, metrics.HeightPixels);
                Draw(root, new global::Android.Graphics.Canvas());
            }
        }

        /// <summary>The visible texts of the activity's view tree, then of the windows and dialogs over it, in order.</summary>
        public IList<string> ScreenTexts()
        {
            var texts = new List<string>();
            foreach (var root in Windows())
            {
                Collect(root, texts);
            }
            lock (Dialog.Showing)
            {
                foreach (var dialog in Dialog.Showing)
                {
                    Collect(dialog.ContentView, texts);
                }
            }
            return texts;
        }

        /// <summary>Clicks the first visible view showing the text, or the nearest clickable view holding it.</summary>
        public bool Tap(string text)
        {
            var view = Find(text);
            if (view == null)
            {
                return false;
            }
            if (view is EditText editText)
            {
                typingTarget = editText;
                editText.RequestFocus();
            }
            for (var target = view; target != null; target = target.Parent as View)
            {
                if (target.HasOnClickListeners || target.Clickable)
                {
                    target.PerformClick();
                    return true;
                }
            }
            return view is EditText;
        }

        /// <summary>Types into the field last tapped, else into the first visible text field.</summary>
        public bool Type(string text)
        {
            var field = typingTarget != null && typingTarget.IsShown ? typingTarget : FindEditText(Activity.ContentView);
            if (field == null)
            {
                return false;
            }
            field.Text = text;
            return true;
        }

        public void Back() => Activity.OnBackPressed();

        /// <summary>The backend's address: the one running on the port, else a backend started here on it.</summary>
        public static string EnsureServer(int port, out IDisposable startedServer)
        {
            startedServer = null;
            if (port > 0 && IsListening(port))
            {
                return $"http://127.0.0.1:{port}/";
            }
            var catalogue = Path.Combine(AppContext.BaseDirectory, "catalogue.json");
            var server = new GalaxieServer.Server(GalaxieServer.Catalogue.Load(catalogue), port);
            server.Start();
            startedServer = server;
            return server.Url;
        }

        private static bool IsListening(int port)
        {
            try
            {
                using (var client = new TcpClient())
                {
                    client.Connect("127.0.0.1", port);
                    return true;
                }
            }
            catch (SocketException)
            {
                return false;
            }
        }

        private IEnumerable<View> Windows()
        {
            var windows = new List<View> { Activity.ContentView };
            lock (WindowManager.Views) windows.AddRange(WindowManager.Views);
            windows.RemoveAll(w => w == null);
            return windows;
        }

        private static void Draw(View view, global::Android.Graphics.Canvas canvas)
        {
            if (view.Visibility != ViewStates.Visible)
            {
                return;
            }
            view.Draw(canvas);
            if (view is ViewGroup group)
            {
                for (var i = 0; i < group.ChildCount; i++)
                {
                    Draw(group.GetChildAt(i), canvas);
                }
            }
        }

        private static void Collect(View view, List<string> texts)
        {
            if (view == null || view.Visibility != ViewStates.Visible)
            {
                return;
            }
            if (view is TextView textView)
            {
                var text = string.IsNullOrEmpty(textView.Text) && view is EditText ? textView.Hint : textView.Text;
                if (!string.IsNullOrWhiteSpace(text))
                {
                    texts.Add(text.Trim());
                }
            }
            if (view is ViewGroup group)
            {
                for (var i = 0; i < group.ChildCount; i++)
                {
                    Collect(group.GetChildAt(i), texts);
                }
            }
        }

        private View Find(string text)
        {
            lock (Dialog.Showing)
            {
                for (var i = Dialog.Showing.Count - 1; i >= 0; i--)
                {
                    var inDialog = Find(Dialog.Showing[i].ContentView, text);
                    if (inDialog != null)
                    {
                        return inDialog;
                    }
                }
            }
            var windows = new List<View>(Windows());
            for (var i = windows.Count - 1; i >= 0; i--)
            {
                var found = Find(windows[i], text);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        private static View Find(View view, string text)
        {
            if (view == null || view.Visibility != ViewStates.Visible)
            {
                return null;
            }
            if (view is TextView textView)
            {
                var shown = string.IsNullOrEmpty(textView.Text) && view is EditText ? textView.Hint : textView.Text;
                if (string.Equals(shown?.Trim(), text, StringComparison.OrdinalIgnoreCase))
                {
                    return view;
                }
            }
            if (view is ViewGroup group)
            {
                // The last child is drawn on top, so it is looked at first.
                for (var i = group.ChildCount - 1; i >= 0; i--)
                {
                    var found = Find(group.GetChildAt(i), text);
                    if (found != null)
                    {
                        return found;
                    }
                }
            }
            return null;
        }

        private static EditText FindEditText(View view)
        {
            if (view == null || view.Visibility != ViewStates.Visible)
            {
                return null;
            }
            if (view is EditText editText)
            {
                return editText;
            }
            if (view is ViewGroup group)
            {
                for (var i = 0; i < group.ChildCount; i++)
                {
                    var found = FindEditText(group.GetChildAt(i));
                    if (found != null)
                    {
                        return found;
                    }
                }
            }
            return null;
        }

        /// <summary>The window service: the screen's display and the windows added over the activity.</summary>
        private sealed class HostWindowManager : Java.Lang.Object, IWindowManager
        {
            public readonly List<View> Views = new List<View>();

            public Display DefaultDisplay { get; } = new Display();

            public WindowMetrics CurrentWindowMetrics
            {
                get
                {
                    var metrics = global::Android.Content.Res.Resources.System.DisplayMetrics;
                    return new WindowMetrics(new global::Android.Graphics.Rect(0, 0, metrics.WidthPixels, metrics.HeightPixels), new WindowInsets());
                }
            }

            public void AddView(View view, ViewGroup.LayoutParams @params)
            {
                lock (Views) Views.Add(view);
            }

            public void RemoveView(View view)
            {
                lock (Views) Views.Remove(view);
            }
        }

        /// <summary>Continuations of the main thread's awaits run on the main looper, as on a device.</summary>
        private sealed class LooperSynchronizationContext : SynchronizationContext
        {
            public override void Post(SendOrPostCallback d, object state) =>
                new Handler(Looper.MainLooper).Post(() => d(state));

            public override void Send(SendOrPostCallback d, object state)
            {
                if (Looper.MainLooper.IsCurrentThread)
                {
                    d(state);
                    return;
                }
                using (var done = new ManualResetEventSlim())
                {
                    Post(s => { d(s); done.Set(); }, state);
                    done.Wait();
                }
            }

            public override SynchronizationContext CreateCopy() => this;
        }
    }
}
