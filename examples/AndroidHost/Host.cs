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

        private SyviRen.Android.Firebase.CyrodorFirebaseMessagingService messagingService;

        /// <summary>How many of the intents the activity started have been told already.</summary>
        private int openedTold;

        /// <summary>The texts each view drew on its canvas in the last frame, where it drew them.</summary>
        private Dictionary<View, List<(string Text, float X, float Y)>> drawn = new Dictionary<View, List<(string Text, float X, float Y)>>();

        private Host(SKApplication application, MainActivity activity)
        {
            Application = application;
            Activity = activity;
        }

        public SKApplication Application { get; }

        public MainActivity Activity { get; }

        /// <summary>
        /// Starts the app on the calling thread, which becomes its main thread, against the backend
        /// at serverUrl (e.g. "http://127.0.0.1:5139/"); a link given opens the app, as a link
        /// tapped elsewhere does.
        /// </summary>
        public static Host Start(string serverUrl, string link = null)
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
            // One Cast receiver is on the network too: a stand-in TV (stubs/GoogleCast) whose player logs the commands it gets.
            AndroidX.MediaRouter.Media.MediaRouter.GetInstance(application).AddRoute(new AndroidX.MediaRouter.Media.MediaRouter.RouteInfo(
                "cast:den-tv", "Den TV", global::Android.Gms.Cast.CastMediaControlIntent.CategoryForRemotePlayback()));
            // A production build reads no server address from the preferences, so the same two
            // settings are also set on the loaded AppSettings, as the app's developer settings do.
            var settings = application.Container.GetService<AppSettings>();
            settings.ApiBaseUrl = apiBaseUrl;
            settings.HttpsEnabled = false;
            // The MobileAPI's address has no setting of its own: its client builds it from the
            // environment the API base names, so its configuration gets the same backend.
            application.Container.GetService<Communication.AppServer.IAppServerFactory>();
            ((MobileAPI.Client.Configuration)MobileAPI.Client.GlobalConfiguration.Instance).BasePath = serverUrl.TrimEnd('/');
            // The error logger posts to a fixed address; its own Init points it at the backend too.
            var product = application.Container.GetService<Communication.Galaxie.Request.Parameters.IServerConfig>().Product;
            ((Communication.ErrorLogger.PhoenixLogger)application.Container.GetService<Communication.ErrorLogger.IPhoenixLogger>())
                .Init(serverUrl + "logs/" + product + "/error", System.Collections.Immutable.ImmutableDictionary<string, string>.Empty, 30);

            var activity = new MainActivity();
            if (link != null)
            {
                activity.Intent = LinkIntent(link);
            }
            activity.PerformCreate(null);
            activity.PerformStart();
            activity.PerformResume();
            activity.OnWindowFocusChanged(true);
            return new Host(application, activity);
        }

        /// <summary>
        /// Runs the main looper until nothing but timers has run for quietMs, or maxMs have passed.
        /// </summary>
        public void Settle(int quietMs = 1500, int maxMs = 20000)
        {
            var total = Stopwatch.StartNew();
            var quiet = Stopwatch.StartNew();
            while (quiet.ElapsedMilliseconds < quietMs && total.ElapsedMilliseconds < maxMs)
            {
                // A timer's work (posted with a delay, e.g. a player's time refresh) runs but does
                // not keep the screen from settling.
                if (Looper.PumpMain(countDelayed: false) > 0)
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
        /// are measured to the screen, laid out and drawn, each view on a canvas of its own.
        /// </summary>
        public void DrawFrame()
        {
            var frame = new Dictionary<View, List<(string Text, float X, float Y)>>();
            foreach (var root in Windows())
            {
                var metrics = global::Android.Content.Res.Resources.System.DisplayMetrics;
                root.Measure(View.MeasureSpec.MakeMeasureSpec(metrics.WidthPixels, MeasureSpecMode.Exactly),
                    View.MeasureSpec.MakeMeasureSpec(metrics.HeightPixels, MeasureSpecMode.Exactly));
                root.Layout(0, 0, metrics.WidthPixels, metrics.HeightPixels);
                Draw(root, frame);
            }
            drawn = frame;
        }

        /// <summary>
        /// The visible texts of the activity's view tree (those its views drew on their canvas too),
        /// then of the windows and dialogs over it, in order, then the titles and texts of the
        /// notifications posted; a view that takes taps and shows no text is shown by its content
        /// description, else by a label made up for it ("[image N]").
        /// </summary>
        public IList<string> ScreenTexts() => Read().ConvertAll(shown => shown.Text);

        /// <summary>
        /// The intents the activity started since the last call (there is no other app to open
        /// them), each as "opened ACTION DATA" and, for e-mail, the addresses; a chooser's is the
        /// intent it offers to open.
        /// </summary>
        public IList<string> Opened()
        {
            var opened = new List<string>();
            for (; openedTold < Activity.StartedIntents.Count; openedTold++)
            {
                var intent = Activity.StartedIntents[openedTold];
                intent = intent.Chooser ?? intent;
                var addresses = intent.GetStringArrayExtra(Intent.ExtraEmail);
                var parts = new[] { "opened", intent.Action, intent.Data?.ToString(), addresses == null ? null : string.Join(", ", addresses) };
                opened.Add(string.Join(" ", Array.FindAll(parts, part => !string.IsNullOrEmpty(part))));
            }
            return opened;
        }

        /// <summary>
        /// Touches what shows the text (a clickable one first, the top-most first), as a finger would:
        /// the view, else the nearest view holding it that takes the touch, gets a press and a lift.
        /// A text field tapped gets the focus; a tap elsewhere takes it away.
        /// </summary>
        public bool Tap(string text)
        {
            var matches = Read().FindAll(shown => string.Equals(shown.Text, text, StringComparison.OrdinalIgnoreCase));
            matches.Reverse();
            var match = matches.Find(shown => shown.View == null || TakesTouches(shown.View)) ?? (matches.Count > 0 ? matches[0] : null);
            if (match == null)
            {
                return false;
            }
            if (match.Posted != null)
            {
                Open(match.Posted);
                return true;
            }
            if (typingTarget != match.View)
            {
                typingTarget?.ClearFocus();
            }
            typingTarget = match.View as EditText;
            typingTarget?.RequestFocus();
            Touch(match.View, match.X, match.Y);
            return true;
        }

        /// <summary>Types into the field last tapped while it is on the screen, else into the first visible text field.</summary>
        public bool Type(string text)
        {
            var field = typingTarget != null && OnScreen(typingTarget) ? typingTarget : FindEditText(Activity.ContentView);
            if (field == null)
            {
                return false;
            }
            field.Text = text;
            return true;
        }

        public void Back() => Activity.OnBackPressed();

        /// <summary>
        /// A push message ("title | body | key=value;..."), as Firebase hands it to the app's
        /// messaging service, which is created (OnCreate) at the first message.
        /// </summary>
        public void Push(string message)
        {
            var parts = message.Split('|');
            var data = new Dictionary<string, string>();
            foreach (var pair in (parts.Length > 2 ? parts[2] : "").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var equals = pair.IndexOf('=');
                if (equals > 0)
                {
                    data[pair.Substring(0, equals).Trim()] = pair.Substring(equals + 1).Trim();
                }
            }
            if (messagingService == null)
            {
                messagingService = new SyviRen.Android.Firebase.CyrodorFirebaseMessagingService();
                messagingService.OnCreate();
            }
            var notification = new Firebase.Messaging.RemoteMessage.Notification(parts[0].Trim(), parts.Length > 1 ? parts[1].Trim() : null);
            messagingService.OnMessageReceived(new Firebase.Messaging.RemoteMessage(data, notification));
        }

        /// <summary>A link opened while the app runs: its view intent goes to the running activity.</summary>
        public void Link(string url) => Activity.PerformNewIntent(LinkIntent(url));

        private static Intent LinkIntent(string url) => new Intent(Intent.ActionView, global::Android.Net.Uri.Parse(url));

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

        private static void Draw(View view, Dictionary<View, List<(string Text, float X, float Y)>> frame)
        {
            if (view.Visibility != ViewStates.Visible)
            {
                return;
            }
            var canvas = new global::Android.Graphics.Canvas();
            view.Draw(canvas);
            frame[view] = canvas.Drawn;
            if (view is ViewGroup group)
            {
                for (var i = 0; i < group.ChildCount; i++)
                {
                    Draw(group.GetChildAt(i), frame);
                }
            }
        }

        /// <summary>What the screen shows now: a frame is drawn first.</summary>
        private List<Shown> Read()
        {
            DrawFrame();
            var shown = new List<Shown>();
            foreach (var root in Windows())
            {
                Collect(root, shown);
            }
            lock (Dialog.Showing)
            {
                foreach (var dialog in Dialog.Showing)
                {
                    Collect(dialog.ContentView, shown);
                }
            }
            var notifications = NotificationManager.FromContext(Activity);
            lock (notifications.Shown)
            {
                foreach (var posted in notifications.Shown.Values)
                {
                    foreach (var text in new[] { posted.Title, posted.Text })
                    {
                        if (!string.IsNullOrWhiteSpace(text))
                        {
                            shown.Add(new Shown(text.Trim(), null, 0, 0) { Posted = posted });
                        }
                    }
                }
            }
            return shown;
        }

        /// <summary>A notification tapped: its intent goes to the running activity, and an auto-cancel one goes away.</summary>
        private void Open(Notification posted)
        {
            var notifications = NotificationManager.FromContext(Activity);
            lock (notifications.Shown)
            {
                foreach (var id in new List<int>(notifications.Shown.Keys))
                {
                    if (notifications.Shown[id] == posted && posted.AutoCancel)
                    {
                        notifications.Shown.Remove(id);
                    }
                }
            }
            Activity.PerformNewIntent(posted.ContentIntent.Intent);
        }

        private void Collect(View view, List<Shown> shown)
        {
            if (view == null || view.Visibility != ViewStates.Visible)
            {
                return;
            }
            var before = shown.Count;
            if (view is TextView textView)
            {
                var text = string.IsNullOrEmpty(textView.Text) && view is EditText ? textView.Hint : textView.Text;
                if (!string.IsNullOrWhiteSpace(text))
                {
                    shown.Add(new Shown(text.Trim(), view, view.Width / 2f, view.Height / 2f));
                }
            }
            if (drawn.TryGetValue(view, out var texts))
            {
                foreach (var text in texts.FindAll(t => !string.IsNullOrWhiteSpace(t.Text)))
                {
                    shown.Add(new Shown(text.Text.Trim(), view, text.X, text.Y));
                }
            }
            if (view is ViewGroup group)
            {
                for (var i = 0; i < group.ChildCount; i++)
                {
                    Collect(group.GetChildAt(i), shown);
                }
            }
            if (shown.Count == before && (view.Clickable || view.HasOnTouchListeners))
            {
                var images = shown.FindAll(s => s.Text.StartsWith("[image ", StringComparison.Ordinal)).Count;
                shown.Add(new Shown(view.ContentDescription ?? $"[image {images + 1}]", view, view.Width / 2f, view.Height / 2f));
            }
        }

        /// <summary>Whether the view takes touches: it is clickable or has a touch listener.</summary>
        private static bool TakesTouches(View view) => view.Clickable || view.LongClickable || view.HasOnTouchListeners;

        /// <summary>
        /// A press and a lift at (x, y) of the view, else of the nearest view holding it that takes
        /// the press. The views beside it are not touched: the stand-in's layouts do not place
        /// every view where a device would.
        /// </summary>
        private static void Touch(View view, float x, float y)
        {
            for (; view != null; view = view.Parent as View)
            {
                if (view.DispatchOwnTouchEvent(MotionEvent.Obtain(0, 0, MotionEventActions.Down, x, y, 0)))
                {
                    view.DispatchOwnTouchEvent(MotionEvent.Obtain(0, 0, MotionEventActions.Up, x, y, 0));
                    return;
                }
                x += view.Left - view.ScrollX;
                y += view.Top - view.ScrollY;
            }
        }

        private bool OnScreen(View view)
        {
            var root = view.RootView;
            lock (Dialog.Showing)
            {
                return view.IsShown && (new List<View>(Windows()).Contains(root) || Dialog.Showing.Exists(dialog => dialog.ContentView == root));
            }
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

        /// <summary>
        /// What the screen shows: a text, the view showing it and the point of the view that a tap
        /// touches (or the notification showing it).
        /// </summary>
        private sealed record Shown(string Text, View View, float X, float Y)
        {
            /// <summary>The notification that shows the text, for a text of the notifications posted.</summary>
            public Notification Posted { get; init; }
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
