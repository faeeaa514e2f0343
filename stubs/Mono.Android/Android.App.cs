// Stand-in for the Android platform (Android.App): there is no Android SDK here. Application and Activity
// lifecycle methods are plain virtual calls that a host makes; an activity's content view is its view tree.
using System;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.App
{
    public class Application : ContextWrapper
    {
        public Application() { Context = this; }
        protected Application(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { Context = this; }

        /// <summary>The application context of the process (the last application created).</summary>
        public static Context Context { get; private set; }

        public virtual void OnCreate() { }
        public virtual void OnTerminate() { }
        public virtual void OnLowMemory() { }
        public virtual void OnTrimMemory(TrimMemory level) { }
        public virtual void OnConfigurationChanged(Configuration newConfig) { }

        public void RegisterActivityLifecycleCallbacks(IActivityLifecycleCallbacks callback) { }

        public interface IActivityLifecycleCallbacks : IJavaObject { }
    }

    public enum TrimMemory { Complete = 80, Moderate = 60, Background = 40, UiHidden = 20, RunningCritical = 15, RunningLow = 10, RunningModerate = 5 }

    public enum Result { Canceled = 0, Ok = -1, FirstUser = 1 }

    public class Activity : ContextThemeWrapper
    {
        public Activity() { Window = new Window(this); }
        protected Activity(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { Window = new Window(this); }

        public Window Window { get; }
        public IWindowManager WindowManager => GetSystemService(WindowService) as IWindowManager;
        public Application Application => Android.App.Application.Context as Application;
        public override Context ApplicationContext => Android.App.Application.Context ?? this;
        public override Resources Resources => Android.App.Application.Context?.Resources ?? base.Resources;
        public override ContentResolver ContentResolver => Android.App.Application.Context?.ContentResolver ?? base.ContentResolver;
        public override ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode) =>
            Android.App.Application.Context != null && Android.App.Application.Context != this
                ? Android.App.Application.Context.GetSharedPreferences(name, mode)
                : base.GetSharedPreferences(name, mode);
        public Intent Intent { get; set; } = new Intent();
        public bool IsFinishing { get; private set; }
        public bool IsDestroyed { get; private set; }
        public Android.Content.PM.ScreenOrientation RequestedOrientation { get; set; }

        /// <summary>The root of what the activity shows.</summary>
        public View ContentView { get; private set; }

        public virtual void SetContentView(View view)
        {
            ContentView = view;
            Window.DecorView = view;
        }

        public virtual void SetContentView(int layoutResID) { }

        public View CurrentFocus { get; set; }
        public T FindViewById<T>(int id) where T : View => ContentView?.FindViewById<T>(id);

        protected virtual void OnCreate(Bundle savedInstanceState) { }
        protected virtual void OnStart() { }
        protected virtual void OnRestart() { }
        protected virtual void OnResume() { }
        protected virtual void OnPostResume() { }
        protected virtual void OnPause() { }
        protected virtual void OnStop() { }
        protected virtual void OnDestroy() { }
        protected virtual void OnNewIntent(Intent intent) { }
        protected virtual void OnSaveInstanceState(Bundle outState) { }
        protected virtual void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data) { }
        public virtual void OnBackPressed() => Finish();
        public virtual void OnConfigurationChanged(Configuration newConfig) { }
        public virtual void OnWindowFocusChanged(bool hasFocus) { }
        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Android.Content.PM.Permission[] grantResults) { }
        public virtual bool DispatchTouchEvent(MotionEvent ev) => ContentView?.DispatchTouchEvent(ev) ?? false;

        public virtual void Finish() => IsFinishing = true;
        public void RunOnUiThread(Action action)
        {
            if (Looper.MainLooper.IsCurrentThread) action();
            else new Handler(Looper.MainLooper).Post(action);
        }
        public void StartActivityForResult(Intent intent, int requestCode) => StartActivity(intent);
        /// <summary>The permissions the user has granted (a host or test grants them; none by default).</summary>
        public static readonly System.Collections.Generic.HashSet<string> GrantedPermissions = new System.Collections.Generic.HashSet<string>();

        public Android.Content.PM.Permission CheckSelfPermission(string permission) =>
            GrantedPermissions.Contains(permission) ? Android.Content.PM.Permission.Granted : Android.Content.PM.Permission.Denied;

        /// <summary>The answer comes back on the main looper with the permissions granted so far.</summary>
        public void RequestPermissions(string[] permissions, int requestCode)
        {
            var results = Array.ConvertAll(permissions, CheckSelfPermission);
            new Handler(Looper.MainLooper).Post(() => OnRequestPermissionsResult(requestCode, permissions, results));
        }

        // What the host (the stand-in for Android) calls to drive the lifecycle.
        public void PerformCreate(Bundle savedInstanceState) => OnCreate(savedInstanceState);
        public void PerformStart() => OnStart();
        public void PerformResume() { OnResume(); OnPostResume(); }
        public void PerformPause() => OnPause();
        public void PerformStop() => OnStop();
        public void PerformDestroy() { IsDestroyed = true; OnDestroy(); }
        public void PerformActivityResult(int requestCode, Result resultCode, Intent data) => OnActivityResult(requestCode, resultCode, data);
        public void PerformNewIntent(Intent intent) => OnNewIntent(intent);
    }

    public class Dialog : Java.Lang.Object, IDialogInterface
    {
        IDialogInterfaceOnCancelListener cancelListener;
        IDialogInterfaceOnDismissListener dismissListener;

        public Dialog(Context context) { Context = context; Window = new Window(context); }
        public Dialog(Context context, int themeResId) : this(context) { ThemeResId = themeResId; }

        /// <summary>The dialogs on screen, in the order they were shown (the host can read them).</summary>
        public static readonly System.Collections.Generic.List<Dialog> Showing = new System.Collections.Generic.List<Dialog>();

        public Context Context { get; }
        public int ThemeResId { get; }
        public Window Window { get; }
        public View ContentView { get; private set; }
        public bool IsShowing { get; private set; }
        public bool CanceledOnTouchOutside { get; private set; } = true;
        public bool Cancelable { get; private set; } = true;

        public event EventHandler CancelEvent;
        public event EventHandler DismissEvent;

        public virtual void SetContentView(View view) { ContentView = view; Window.DecorView = view; }
        public void SetCanceledOnTouchOutside(bool cancel) => CanceledOnTouchOutside = cancel;
        public void SetCancelable(bool flag) => Cancelable = flag;
        public void SetOnCancelListener(IDialogInterfaceOnCancelListener listener) => cancelListener = listener;
        public void SetOnDismissListener(IDialogInterfaceOnDismissListener listener) => dismissListener = listener;
        public void SetTitle(string title) => Title = title;
        public string Title { get; private set; }

        public virtual void Show()
        {
            if (IsShowing) return;
            IsShowing = true;
            lock (Showing) Showing.Add(this);
            OnStart();
        }

        public virtual void Dismiss()
        {
            if (!IsShowing) return;
            IsShowing = false;
            lock (Showing) Showing.Remove(this);
            OnStop();
            dismissListener?.OnDismiss(this);
            DismissEvent?.Invoke(this, EventArgs.Empty);
        }

        public virtual void Cancel()
        {
            if (!Cancelable) return;
            cancelListener?.OnCancel(this);
            CancelEvent?.Invoke(this, EventArgs.Empty);
            Dismiss();
        }

        public virtual void OnBackPressed() => Cancel();
        protected virtual void OnStart() { }
        protected virtual void OnStop() { }
        protected virtual void OnCreate(Bundle savedInstanceState) { }
    }
}
