// Stand-in for the Android platform (Android.Content, Android.Content.Res, Android.Content.PM): there is no
// Android SDK here. Shared preferences are kept in memory for the life of the process.
using System;
using System.Collections.Generic;
using Android.Content.Res;
using Android.Runtime;

namespace Android.Content
{
    public enum FileCreationMode { Private = 0, WorldReadable = 1, WorldWriteable = 2, Append = 32768 }

    [Flags]
    public enum ActivityFlags { MultipleTask = 134217728, NewDocument = 524288, NewTask = 268435456, ClearTop = 67108864, NoHistory = 1073741824, SingleTop = 536870912 }

    public abstract class Context : Java.Lang.Object
    {
        public const string InputMethodService = "input_method";
        public const string WindowService = "window";
        public const string SensorService = "sensor";
        public const string ClipboardService = "clipboard";
        public const string ConnectivityService = "connectivity";
        public const string TelephonyService = "phone";
        public const string AudioService = "audio";
        public const string NotificationService = "notification";

        static readonly Dictionary<string, SharedPreferences> preferences = new Dictionary<string, SharedPreferences>();

        protected Context() { }
        protected Context(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public virtual Resources Resources => Resources.System;
        /// <summary>
        /// A new theme comes back on each read in this stub; Android keeps one theme per context.
        /// </summary>
        public virtual Resources.Theme Theme => Resources.NewTheme();
        public TypedArray ObtainStyledAttributes(Android.Util.IAttributeSet set, int[] attrs, int defStyleAttr, int defStyleRes) => Theme.ObtainStyledAttributes(set, attrs, defStyleAttr, defStyleRes);
        public virtual string PackageName => "com.stand_in.app";
        public virtual ContentResolver ContentResolver { get; } = new ContentResolver();
        public virtual Context ApplicationContext => this;
        public virtual AssetManager Assets { get; } = new AssetManager();

        /// <summary>Services that a host registers by name (GetSystemService answers them).</summary>
        public static readonly Dictionary<string, Java.Lang.Object> SystemServices = new Dictionary<string, Java.Lang.Object> { [AudioService] = new Android.Media.AudioManager(), [InputMethodService] = new Android.Views.InputMethods.InputMethodManager(), [NotificationService] = Android.App.NotificationManager.FromContext(null) };

        public virtual Java.Lang.Object GetSystemService(string name) =>
            SystemServices.TryGetValue(name, out var service) ? service : null;

        /// <summary>
        /// The mode is ignored and values live only in memory for the process in this stub; Android
        /// stores them in a file that outlasts the process.
        /// </summary>
        public virtual ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode)
        {
            lock (preferences)
            {
                if (!preferences.TryGetValue(name, out var prefs))
                {
                    prefs = new SharedPreferences();
                    preferences.Add(name, prefs);
                }
                return prefs;
            }
        }

        /// <summary>
        /// The intent is only recorded in this stub; Android starts the matching activity and
        /// throws ActivityNotFoundException when none matches.
        /// </summary>
        public virtual void StartActivity(Intent intent) => StartedIntents.Add(intent);

        public virtual Android.Content.PM.PackageManager PackageManager { get; } = new Android.Content.PM.PackageManager();

        /// <summary>The intents this context was asked to start (there is no other app to start).</summary>
        public List<Intent> StartedIntents { get; } = new List<Intent>();

        public virtual Intent RegisterReceiver(BroadcastReceiver receiver, IntentFilter filter) => BroadcastReceiver.Register(receiver, filter);
        public virtual void UnregisterReceiver(BroadcastReceiver receiver) => BroadcastReceiver.Unregister(receiver);
        /// <summary>
        /// Receivers run at once on the calling thread in this stub; Android delivers a broadcast
        /// later, on the main thread.
        /// </summary>
        public virtual void SendBroadcast(Intent intent) => BroadcastReceiver.Deliver(this, intent);
    }

    public class ContextWrapper : Context
    {
        public ContextWrapper() { }
        public ContextWrapper(Context baseContext) { BaseContext = baseContext; }
        protected ContextWrapper(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public Context BaseContext { get; }
        public override Resources Resources => BaseContext?.Resources ?? base.Resources;
        public override Java.Lang.Object GetSystemService(string name) => BaseContext?.GetSystemService(name) ?? base.GetSystemService(name);
        public override ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode) =>
            BaseContext?.GetSharedPreferences(name, mode) ?? base.GetSharedPreferences(name, mode);
    }

    public interface ISharedPreferences : IJavaObject
    {
        bool GetBoolean(string key, bool defValue);
        int GetInt(string key, int defValue);
        long GetLong(string key, long defValue);
        float GetFloat(string key, float defValue);
        string GetString(string key, string defValue);
        bool Contains(string key);
        IDictionary<string, object> All { get; }
        ISharedPreferencesEditor Edit();
    }

    public interface ISharedPreferencesEditor : IJavaObject
    {
        ISharedPreferencesEditor PutBoolean(string key, bool value);
        ISharedPreferencesEditor PutInt(string key, int value);
        ISharedPreferencesEditor PutLong(string key, long value);
        ISharedPreferencesEditor PutFloat(string key, float value);
        ISharedPreferencesEditor PutString(string key, string value);
        ISharedPreferencesEditor Remove(string key);
        ISharedPreferencesEditor Clear();
        bool Commit();
        void Apply();
    }

    sealed class SharedPreferences : Java.Lang.Object, ISharedPreferences
    {
        readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public IDictionary<string, object> All
        {
            get { lock (values) return new Dictionary<string, object>(values); }
        }

        public bool Contains(string key) { lock (values) return values.ContainsKey(key); }
        public bool GetBoolean(string key, bool defValue) => Get(key, defValue);
        public int GetInt(string key, int defValue) => Get(key, defValue);
        public long GetLong(string key, long defValue) => Get(key, defValue);
        public float GetFloat(string key, float defValue) => Get(key, defValue);
        public string GetString(string key, string defValue) => Get(key, defValue);
        public ISharedPreferencesEditor Edit() => new Editor(this);

        T Get<T>(string key, T defValue)
        {
            lock (values)
            {
                if (!values.TryGetValue(key, out var value)) return defValue;
                if (value is T typed) return typed;
                throw new Java.Lang.ClassCastException(value.GetType().Name + " cannot be cast to " + typeof(T).Name);
            }
        }

        sealed class Editor : Java.Lang.Object, ISharedPreferencesEditor
        {
            readonly SharedPreferences owner;
            readonly Dictionary<string, object> changes = new Dictionary<string, object>();
            readonly List<string> removed = new List<string>();
            bool clear;

            public Editor(SharedPreferences owner) { this.owner = owner; }

            public ISharedPreferencesEditor PutBoolean(string key, bool value) => Put(key, value);
            public ISharedPreferencesEditor PutInt(string key, int value) => Put(key, value);
            public ISharedPreferencesEditor PutLong(string key, long value) => Put(key, value);
            public ISharedPreferencesEditor PutFloat(string key, float value) => Put(key, value);
            public ISharedPreferencesEditor PutString(string key, string value) => value == null ? Remove(key) : Put(key, value);
            public ISharedPreferencesEditor Remove(string key) { changes.Remove(key); removed.Add(key); return this; }
            public ISharedPreferencesEditor Clear() { clear = true; return this; }
            /// <summary>
            /// Apply writes at once, as Commit does, in this stub; Android updates memory at once
            /// and writes the file in the background.
            /// </summary>
            public void Apply() => Commit();

            public bool Commit()
            {
                lock (owner.values)
                {
                    if (clear) owner.values.Clear();
                    foreach (var key in removed) owner.values.Remove(key);
                    foreach (var kv in changes) owner.values[kv.Key] = kv.Value;
                }
                changes.Clear();
                removed.Clear();
                clear = false;
                return true;
            }

            ISharedPreferencesEditor Put(string key, object value)
            {
                removed.Remove(key);
                changes[key] = value;
                return this;
            }
        }
    }

    public class Intent : Java.Lang.Object
    {
        public const string ActionView = "android.intent.action.VIEW";
        public const string ActionSend = "android.intent.action.SEND";
        public const string ActionSendto = "android.intent.action.SENDTO";
        public const string ExtraText = "android.intent.extra.TEXT";
        public const string ExtraSubject = "android.intent.extra.SUBJECT";
        public const string ExtraEmail = "android.intent.extra.EMAIL";
        public const string CategoryDefault = "android.intent.category.DEFAULT";
        public const string CategoryBrowsable = "android.intent.category.BROWSABLE";

        public Intent() { }
        public Intent(string action) { Action = action; }
        public Intent(string action, Android.Net.Uri uri) { Action = action; Data = uri; }
        public Intent(Context context, Type type) { Component = type; }

        public string Action { get; set; }
        public Android.Net.Uri Data { get; set; }
        public Type Component { get; }
        public string Type { get; private set; }
        public ActivityFlags Flags { get; private set; }
        public Android.OS.Bundle Extras { get; } = new Android.OS.Bundle();

        public Intent PutExtra(string name, string value) { Extras.Put(name, value); return this; }
        public Intent PutExtra(string name, string[] value) { Extras.Put(name, value); return this; }
        public Intent PutExtra(string name, int value) { Extras.Put(name, value); return this; }
        public Intent PutExtra(string name, bool value) { Extras.Put(name, value); return this; }
        public Intent PutExtras(Android.OS.Bundle extras) { foreach (var pair in extras.Values) Extras.Put(pair.Key, pair.Value); return this; }
        public string GetStringExtra(string name) => Extras.GetString(name);
        public string[] GetStringArrayExtra(string name) => Extras.Values.TryGetValue(name, out var value) ? value as string[] : null;
        public Intent SetType(string type) { Type = type; return this; }
        public Intent SetData(Android.Net.Uri uri) { Data = uri; return this; }
        public Intent AddFlags(ActivityFlags flags) { Flags |= flags; return this; }
        public Intent SetFlags(ActivityFlags flags) { Flags = flags; return this; }

        public static Intent CreateChooser(Intent target, string title) =>
            new Intent("android.intent.action.CHOOSER") { Chooser = target, ChooserTitle = title };

        public Intent Chooser { get; private set; }
        public string ChooserTitle { get; private set; }
    }

    public class IntentFilter : Java.Lang.Object
    {
        public IntentFilter(string action) { Action = action; }
        public string Action { get; }
    }

    /// <summary>Receivers registered in the process; a broadcast reaches those whose filter names its action.</summary>
    public abstract class BroadcastReceiver : Java.Lang.Object
    {
        static readonly List<KeyValuePair<BroadcastReceiver, IntentFilter>> registered = new List<KeyValuePair<BroadcastReceiver, IntentFilter>>();

        public abstract void OnReceive(Context context, Intent intent);

        internal static Intent Register(BroadcastReceiver receiver, IntentFilter filter)
        {
            lock (registered) registered.Add(new KeyValuePair<BroadcastReceiver, IntentFilter>(receiver, filter));
            return null;
        }

        internal static void Unregister(BroadcastReceiver receiver)
        {
            lock (registered)
            {
                if (registered.RemoveAll(r => r.Key == receiver) == 0)
                    throw new Java.Lang.IllegalArgumentException("Receiver not registered: " + receiver);
            }
        }

        internal static void Deliver(Context context, Intent intent)
        {
            List<BroadcastReceiver> targets;
            lock (registered) targets = registered.FindAll(r => r.Value.Action == intent.Action).ConvertAll(r => r.Key);
            foreach (var receiver in targets) receiver.OnReceive(context, intent);
        }
    }

    public class ActivityNotFoundException : Java.Lang.RuntimeException
    {
        public ActivityNotFoundException() { }
        public ActivityNotFoundException(string message) : base(message) { }
    }

    public class ContentResolver : Java.Lang.Object
    {
        readonly List<Android.Database.ContentObserver> observers = new List<Android.Database.ContentObserver>();

        public void RegisterContentObserver(Android.Net.Uri uri, bool notifyForDescendants, Android.Database.ContentObserver observer)
        {
            // The uri and notifyForDescendants are ignored in this stub, so the observer hears
            // every change; Android only notifies observers whose uri matches.
            lock (observers) observers.Add(observer);
        }

        public void UnregisterContentObserver(Android.Database.ContentObserver observer)
        {
            lock (observers) observers.Remove(observer);
        }

        public void NotifyChange(Android.Net.Uri uri, Android.Database.ContentObserver observer)
        {
            Android.Database.ContentObserver[] current;
            lock (observers) current = observers.ToArray();
            // Every registered observer is called at once with selfChange false, whatever the uri,
            // in this stub; Android only calls observers registered for a matching uri.
            foreach (var o in current) o.DispatchChange(false);
        }
    }

    public interface IDialogInterface : IJavaObject
    {
        void Cancel();
        void Dismiss();
    }

    public interface IDialogInterfaceOnCancelListener : IJavaObject
    {
        void OnCancel(IDialogInterface dialog);
    }

    public interface IDialogInterfaceOnDismissListener : IJavaObject
    {
        void OnDismiss(IDialogInterface dialog);
    }

    public interface IDialogInterfaceOnClickListener : IJavaObject
    {
        void OnClick(IDialogInterface dialog, int which);
    }

    public class DialogClickEventArgs : EventArgs
    {
        public DialogClickEventArgs(int which) { Which = which; }
        public int Which { get; }
    }
}

namespace Android.Content.Res
{
    public enum Orientation { Undefined = 0, Portrait = 1, Landscape = 2, Square = 3 }

    public class Configuration : Java.Lang.Object
    {
        public Orientation Orientation { get; set; } = Orientation.Portrait;
        public int ScreenWidthDp { get; set; } = 360;
        public int ScreenHeightDp { get; set; } = 640;
        public int SmallestScreenWidthDp { get; set; } = 360;
        public int DensityDpi { get; set; } = 320;
        public float FontScale { get; set; } = 1f;
        public Java.Util.Locale Locale { get; set; } = Java.Util.Locale.Default;
    }

    public class Resources : Java.Lang.Object
    {
        /// <summary>The one set of resources of the process: a phone-sized portrait screen at density 2.</summary>
        public static Resources System { get; } = new Resources();

        public Android.Util.DisplayMetrics DisplayMetrics { get; } = new Android.Util.DisplayMetrics();
        public Configuration Configuration { get; } = new Configuration();

        public Theme NewTheme() => new Theme();

        /// <summary>Drawable resources by name (a host registers them); an unknown name has id 0.</summary>
        public static readonly Dictionary<string, Android.Graphics.Drawables.Drawable> Drawables = new Dictionary<string, Android.Graphics.Drawables.Drawable>();

        /// <summary>
        /// Only drawables registered in Drawables get an id in this stub, and an id follows the
        /// dictionary's enumeration order, so changing Drawables can change it; Android's ids are
        /// fixed when the app is built and cover every resource type.
        /// </summary>
        public int GetIdentifier(string name, string defType, string defPackage)
        {
            lock (Drawables)
            {
                var index = 0;
                foreach (var key in Drawables.Keys)
                {
                    index++;
                    if (key == name && defType == "drawable") return 0x7f080000 + index;
                }
                return 0;
            }
        }

        public Android.Graphics.Drawables.Drawable GetDrawable(int id) => GetDrawable(id, null);

        /// <summary>Boolean resources by id (a host registers the values an app ships).</summary>
        public static readonly Dictionary<int, bool> Booleans = new Dictionary<int, bool>();

        public bool GetBoolean(int id)
        {
            lock (Booleans)
            {
                if (Booleans.TryGetValue(id, out var value)) return value;
            }
            throw new NotFoundException("Resource ID #0x" + id.ToString("x"));
        }

        public Android.Graphics.Drawables.Drawable GetDrawable(int id, Theme theme)
        {
            lock (Drawables)
            {
                var index = 0;
                foreach (var value in Drawables.Values)
                {
                    if (0x7f080000 + ++index == id) return value;
                }
            }
            // A drawable the app's own Resource class declares is there, blank: no images ship here.
            if (IsAppDrawable(id)) return new Android.Graphics.Drawables.ColorDrawable();
            throw new NotFoundException("Resource ID #0x" + id.ToString("x"));
        }

        private static bool IsAppDrawable(int id)
        {
            var application = Android.App.Application.Context;
            if (application == null) return false;
            foreach (var type in application.GetType().Assembly.GetTypes())
            {
                if (type.Name != "Drawable" || type.DeclaringType?.Name != "Resource") continue;
                foreach (var field in type.GetFields(global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Static))
                {
                    if (field.IsLiteral && field.GetRawConstantValue() is int value && value == id) return true;
                }
            }
            return false;
        }

        public class NotFoundException : Java.Lang.RuntimeException
        {
            public NotFoundException(string message) : base(message) { }
        }

        public class Theme : Java.Lang.Object
        {
            /// <summary>
            /// Every styled attribute array is empty in this stub, so each getter of TypedArray
            /// returns the default passed in; Android reads the values from the theme and the
            /// attribute set.
            /// </summary>
            public TypedArray ObtainStyledAttributes(int[] attrs) => new TypedArray();
            public TypedArray ObtainStyledAttributes(Android.Util.IAttributeSet set, int[] attrs, int defStyleAttr, int defStyleRes) => new TypedArray();
            /// <summary>
            /// Nothing ever resolves in this stub; Android fills outValue and returns true for an
            /// attribute the theme defines.
            /// </summary>
            public bool ResolveAttribute(int resid, Android.Util.TypedValue outValue, bool resolveRefs) => false;
        }
    }

    public class TypedArray : Java.Lang.Object
    {
        public int GetColor(int index, int defValue) => defValue;
        public bool GetBoolean(int index, bool defValue) => defValue;
        public int GetInt(int index, int defValue) => defValue;
        public float GetFloat(int index, float defValue) => defValue;
        public float GetDimension(int index, float defValue) => defValue;
        public int GetDimensionPixelSize(int index, int defValue) => defValue;
        public int GetResourceId(int index, int defValue) => defValue;
        public Android.Graphics.Drawables.Drawable GetDrawable(int index) => null;
        public void Recycle() { }
    }

    public class ColorStateList : Java.Lang.Object
    {
        public ColorStateList(int[][] states, int[] colors)
        {
            States = states;
            Colors = colors;
        }

        public int[][] States { get; }
        public int[] Colors { get; }
        /// <summary>
        /// The last colour is the default in this stub; Android takes the colour of the first entry
        /// with no states, or else the first colour.
        /// </summary>
        public int DefaultColor => Colors.Length > 0 ? Colors[Colors.Length - 1] : 0;

        public static ColorStateList ValueOf(Android.Graphics.Color color) => new ColorStateList(new[] { new int[0] }, new[] { color.ToArgb() });

        /// <summary>The colour of the first entry whose states all hold.</summary>
        public int GetColorForState(int[] stateSet, int defaultColor)
        {
            for (var i = 0; i < States.Length; i++)
            {
                if (Android.Util.StateSet.StateSetMatches(States[i], stateSet)) return Colors[i];
            }
            return defaultColor;
        }
    }
}

namespace Android.Content.PM
{
    public class ResolveInfo : Java.Lang.Object { }

    [System.Flags]
    public enum PackageInfoFlags { None = 0 }

    /// <summary>No other app is installed: no activity answers an intent.</summary>
    public class PackageManager : Java.Lang.Object
    {
        public IList<ResolveInfo> QueryIntentActivities(Intent intent, PackageInfoFlags flags) => new List<ResolveInfo>();

        /// <summary>The version name of the app as installed (a host may set it).</summary>
        public static string InstalledVersionName { get; set; } = "1.0";

        /// <summary>
        /// Any package name gives an info here; Android throws PackageManager.NameNotFoundException
        /// for a package that is not installed.
        /// </summary>
        public PackageInfo GetPackageInfo(string packageName, PackageInfoFlags flags) => new PackageInfo { PackageName = packageName, VersionName = InstalledVersionName };
    }

    public class PackageInfo : Java.Lang.Object
    {
        public string PackageName { get; set; }
        public string VersionName { get; set; }
    }

    public enum Permission { Granted = 0, Denied = -1 }

    public enum ScreenOrientation { Unspecified = -1, Landscape = 0, Portrait = 1, User = 2, Sensor = 4, Nosensor = 5, SensorLandscape = 6, SensorPortrait = 7, FullSensor = 10, Locked = 14 }
}
