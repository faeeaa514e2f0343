/*
 * Wraps a Java object that implements the Launcher interface so C# code can use it as an
 * ILauncher. Each public member finds its Java method ID on first use, looking it up on the
 * instance's own class, and caches it. It then packs its arguments as JNI values and calls into
 * Java, wrapping any object result as a managed object. The static n_ methods run the other way:
 * they take raw JNI handles, rebuild managed wrappers for the target and arguments, and call the
 * matching ILauncher member. Any result goes back as a JNI handle, and the Get...Handler methods
 * build and cache the delegates around the n_ methods. The constructor sets class_ref, which every
 * lookup needs, and Dispose releases it.
 */
using Android.Runtime;
using Java.Interop;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Text;

namespace Com.Connectsdk.Service.Capability
{
    [Register("com/connectsdk/service/capability/Launcher", DoNotGenerateAcw = true)]
    internal class ILauncherInvoker : Java.Lang.Object, ILauncher
    {
        /// <summary>
        /// Global reference to the runtime class of the wrapped Java object. The constructor sets
        /// it, every GetMethodID lookup uses it, and Dispose releases it; IntPtr.Zero means no
        /// reference is held.
        /// </summary>
        IntPtr class_ref;

        /// <summary>
        /// Callback delegates are static, so every instance shares them; the n_ methods they wrap
        /// are static too and receive the target as a handle. Each cb_ field is null until its
        /// handler first builds the delegate.
        /// </summary>
        static Delegate cb_getLauncher;
        /// <summary>
        /// Method IDs are instance fields because they are looked up on this instance's class_ref.
        /// IntPtr.Zero means the lookup has not happened yet.
        /// </summary>
        IntPtr id_getLauncher;
        static Delegate cb_getLauncherCapabilityLevel;
        IntPtr id_getLauncherCapabilityLevel;
        static Delegate cb_closeApp_Lcom_connectsdk_service_sessions_LaunchSession_Lcom_connectsdk_service_capability_listeners_ResponseListener_;
        IntPtr id_closeApp_Lcom_connectsdk_service_sessions_LaunchSession_Lcom_connectsdk_service_capability_listeners_ResponseListener_;
        static Delegate cb_getAppList_Lcom_connectsdk_service_capability_Launcher_AppListListener_;
        IntPtr id_getAppList_Lcom_connectsdk_service_capability_Launcher_AppListListener_;
        static Delegate cb_getAppState_Lcom_connectsdk_service_sessions_LaunchSession_Lcom_connectsdk_service_capability_Launcher_AppStateListener_;
        IntPtr id_getAppState_Lcom_connectsdk_service_sessions_LaunchSession_Lcom_connectsdk_service_capability_Launcher_AppStateListener_;
        static Delegate cb_getRunningApp_Lcom_connectsdk_service_capability_Launcher_AppInfoListener_;
        IntPtr id_getRunningApp_Lcom_connectsdk_service_capability_Launcher_AppInfoListener_;
        static Delegate cb_launchApp_Ljava_lang_String_Lcom_connectsdk_service_capability_Launcher_AppLaunchListener_;
        IntPtr id_launchApp_Ljava_lang_String_Lcom_connectsdk_service_capability_Launcher_AppLaunchListener_;
        static Delegate cb_launchAppStore_Ljava_lang_String_Lcom_connectsdk_service_capability_Launcher_AppLaunchListener_;
        IntPtr id_launchAppStore_Ljava_lang_String_Lcom_connectsdk_service_capability_Launcher_AppLaunchListener_;
        static Delegate cb_launchAppWithInfo_Lcom_connectsdk_core_AppInfo_Lcom_connectsdk_service_capability_Launcher_AppLaunchListener_;
        IntPtr id_launchAppWithInfo_Lcom_connectsdk_core_AppInfo_Lcom_connectsdk_service_capability_Launcher_AppLaunchListener_;
        /// <summary>
        /// The long suffixes repeat each Java parameter list. This keeps the two launchAppWithInfo
        /// overloads apart, and likewise the two launchYouTube overloads, each with its own cache.
        /// </summary>
        static Delegate cb_launchAppWithInfo_Lcom_connectsdk_core_AppInfo_Ljava_lang_Object_Lcom_connectsdk_service_capability_Launcher_AppLaunchListener_;
        IntPtr id_launchAppWithInfo_Lcom_connectsdk_core_AppInfo_Ljava_lang_Object_Lcom_connectsdk_service_capability_Launcher_AppLaunchListener_;
        static Delegate cb_launchBrowser_Ljava_lang_String_Lcom_connectsdk_service_capability_Launcher_AppLaunchListener_;
        IntPtr id_launchBrowser_Ljava_lang_String_Lcom_connectsdk_service_capability_Launcher_AppLaunchListener_;
        static Delegate cb_launchHulu_Ljava_lang_String_Lcom_connectsdk_service_capability_Launcher_AppLaunchListener_;
        IntPtr id_launchHulu_Ljava_lang_String_Lcom_connectsdk_service_capability_Launcher_AppLaunchListener_;
        static Delegate cb_launchNetflix_Ljava_lang_String_Lcom_connectsdk_service_capability_Launcher_AppLaunchListener_;
        IntPtr id_launchNetflix_Ljava_lang_String_Lcom_connectsdk_service_capability_Launcher_AppLaunchListener_;
        static Delegate cb_launchYouTube_Ljava_lang_String_Lcom_connectsdk_service_capability_Launcher_AppLaunchListener_;
        IntPtr id_launchYouTube_Ljava_lang_String_Lcom_connectsdk_service_capability_Launcher_AppLaunchListener_;
        /// <summary>
        /// The lone F in this suffix marks the float parameter of the three-argument launchYouTube
        /// overload.
        /// </summary>
        static Delegate cb_launchYouTube_Ljava_lang_String_FLcom_connectsdk_service_capability_Launcher_AppLaunchListener_;
        IntPtr id_launchYouTube_Ljava_lang_String_FLcom_connectsdk_service_capability_Launcher_AppLaunchListener_;
        static Delegate cb_subscribeAppState_Lcom_connectsdk_service_sessions_LaunchSession_Lcom_connectsdk_service_capability_Launcher_AppStateListener_;
        IntPtr id_subscribeAppState_Lcom_connectsdk_service_sessions_LaunchSession_Lcom_connectsdk_service_capability_Launcher_AppStateListener_;
        static Delegate cb_subscribeRunningApp_Lcom_connectsdk_service_capability_Launcher_AppInfoListener_;
        IntPtr id_subscribeRunningApp_Lcom_connectsdk_service_capability_Launcher_AppInfoListener_;

        /// <summary>
        /// Describes the Java type com/connectsdk/service/capability/Launcher and ties it to this
        /// managed class. java_class_ref and the JniPeerMembers override both read from this one
        /// static object.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers("com/connectsdk/service/capability/Launcher", typeof(ILauncherInvoker));

        /// <summary>
        /// Handle of the Launcher interface class itself, not of the wrapped instance's concrete
        /// class. Validate checks incoming handles against it.
        /// </summary>
        static IntPtr java_class_ref
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override JniPeerMembers JniPeerMembers
        {
            get { return _members; }
        }

        /// <summary>
        /// Returns class_ref, the concrete class of the wrapped instance. After Dispose it is
        /// IntPtr.Zero.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override IntPtr ThresholdClass
        {
            get { return class_ref; }
        }

        /// <summary>
        /// The managed type registered with _members, here ILauncherInvoker.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override Type ThresholdType
        {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Wraps a raw handle as ILauncher. transfer sets ownership: TransferLocalRef lets the
        /// wrapper take over a local reference, while DoNotTransfer leaves the reference with the
        /// caller.
        /// </summary>
        public static ILauncher GetObject(IntPtr handle, JniHandleOwnership transfer)
        {
            return Java.Lang.Object.GetObject<ILauncher>(handle, transfer);
        }

        /// <summary>
        /// Evaluated inside the base(...) argument, so it runs before the base constructor and
        /// before any wrapper exists. A handle whose object is not a Launcher raises
        /// InvalidCastException naming the object's real Java class. Otherwise the same handle
        /// passes through unchanged.
        /// </summary>
        static IntPtr Validate(IntPtr handle)
        {
            if (!JNIEnv.IsInstanceOf(handle, java_class_ref))
            {
                throw new InvalidCastException("Unable to convert instance of type '" + JNIEnv.GetClassNameFromInstance(handle) + "' to type 'com.connectsdk.service.capability.Launcher'.");
            }
            return handle;
        }

        /// <summary>
        /// Deletes the class reference before base cleanup, then zeroes the field. A second Dispose
        /// then finds IntPtr.Zero and does not delete the global reference twice.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (class_ref != IntPtr.Zero)
            {
                JNIEnv.DeleteGlobalRef(class_ref);
            }
            class_ref = IntPtr.Zero;
            base.Dispose(disposing);
        }

        /// <summary>
        /// Validate has already accepted the handle by the time this body runs, and base.Handle is
        /// set, so the class can be read from it.
        /// </summary>
        public ILauncherInvoker(IntPtr handle, JniHandleOwnership transfer) : base(Validate(handle), transfer)
        {
            // GetObjectClass returns a local reference that is valid only in the current JNI
            // frame. It is promoted to a global reference so that lookups in later calls still
            // have a class. The local reference is then deleted at once so it does not stay in the
            // local reference table.
            IntPtr local_ref = JNIEnv.GetObjectClass(base.Handle);
            class_ref = JNIEnv.NewGlobalRef(local_ref);
            JNIEnv.DeleteLocalRef(local_ref);
        }

        /// <summary>
        /// Returns the delegate wrapping n_GetLauncher, building it on the first request and
        /// reusing it after that. _JniMarshal_PP_L takes two pointers, the JNI environment and the
        /// target, and returns a reference.
        /// </summary>
        static Delegate GetGetLauncherHandler()
        {
            if (cb_getLauncher == null)
            {
                cb_getLauncher = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_L(n_GetLauncher));
            }
            return cb_getLauncher;
        }

        /// <summary>
        /// Entry point for a call coming from Java with raw handles. DoNotTransfer is used because
        /// the target handle belongs to the caller's JNI frame. The managed getter's result is
        /// returned as a new local reference that Java then owns.
        /// </summary>
        static IntPtr n_GetLauncher(IntPtr jnienv, IntPtr native__this)
        {
            ILauncher __this = Java.Lang.Object.GetObject<ILauncher>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle(__this.Launcher);
        }

        public ILauncher Launcher
        {
            get
            {
                // Lazy lookup, done once per instance against class_ref. The descriptor
                // "()Lcom/connectsdk/service/capability/Launcher;" means no arguments and a
                // Launcher result.
                if (id_getLauncher == IntPtr.Zero)
                {
                    id_getLauncher = JNIEnv.GetMethodID(class_ref, "getLauncher", "()Lcom/connectsdk/service/capability/Launcher;");
                }
                // CallObjectMethod yields a local reference. TransferLocalRef hands it to the
                // wrapper, so no separate DeleteLocalRef is needed here.
                return Java.Lang.Object.GetObject<ILauncher>(JNIEnv.CallObjectMethod(base.Handle, id_getLauncher), JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Same lazy build-and-cache as GetGetLauncherHandler, this time around
        /// n_GetLauncherCapabilityLevel.
        /// </summary>
        static Delegate GetGetLauncherCapabilityLevelHandler()
        {
            if (cb_getLauncherCapabilityLevel == null)
            {
                cb_getLauncherCapabilityLevel = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_L(n_GetLauncherCapabilityLevel));
            }
            return cb_getLauncherCapabilityLevel;
        }

        /// <summary>
        /// Follows the same path as n_GetLauncher, except the value passed back to Java is the
        /// capability level object.
        /// </summary>
        static IntPtr n_GetLauncherCapabilityLevel(IntPtr jnienv, IntPtr native__this)
        {
            ILauncher __this = Java.Lang.Object.GetObject<ILauncher>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle(__this.LauncherCapabilityLevel);
        }

        public CapabilityMethodsCapabilityPriorityLevel LauncherCapabilityLevel
        {
            get
            {
                // The level is fetched from Java on every read; only the method ID is cached,
                // never the returned value.
                if (id_getLauncherCapabilityLevel == IntPtr.Zero)
                {
                    // JNI names a nested Java type with $, as in
                    // CapabilityMethods$CapabilityPriorityLevel. The managed side maps it to
                    // CapabilityMethodsCapabilityPriorityLevel.
                    id_getLauncherCapabilityLevel = JNIEnv.GetMethodID(class_ref, "getLauncherCapabilityLevel", "()Lcom/connectsdk/service/capability/CapabilityMethods$CapabilityPriorityLevel;");
                }
                return Java.Lang.Object.GetObject<CapabilityMethodsCapabilityPriorityLevel>(JNIEnv.CallObjectMethod(base.Handle, id_getLauncherCapabilityLevel), JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// _JniMarshal_PPLL_V takes the environment, the target and two reference arguments, and
        /// returns void.
        /// </summary>
        static Delegate GetCloseApp_Lcom_connectsdk_service_sessions_LaunchSession_Lcom_connectsdk_service_capability_listeners_ResponseListener_Handler()
        {
            if (cb_closeApp_Lcom_connectsdk_service_sessions_LaunchSession_Lcom_connectsdk_service_capability_listeners_ResponseListener_ == null)
            {
                cb_closeApp_Lcom_connectsdk_service_sessions_LaunchSession_Lcom_connectsdk_service_capability_listeners_ResponseListener_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPLL_V(n_CloseApp_Lcom_connectsdk_service_sessions_LaunchSession_Lcom_connectsdk_service_capability_listeners_ResponseListener_));
            }
            return cb_closeApp_Lcom_connectsdk_service_sessions_LaunchSession_Lcom_connectsdk_service_capability_listeners_ResponseListener_;
        }

        /// <summary>
        /// Rebuilds managed wrappers for the session and the response listener without taking
        /// ownership of their handles, then forwards both to the managed CloseApp.
        /// </summary>
        static void n_CloseApp_Lcom_connectsdk_service_sessions_LaunchSession_Lcom_connectsdk_service_capability_listeners_ResponseListener_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
        {
            ILauncher __this = Java.Lang.Object.GetObject<ILauncher>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            Com.Connectsdk.Service.Sessions.LaunchSession p0 = Java.Lang.Object.GetObject<Com.Connectsdk.Service.Sessions.LaunchSession>(native_p0, JniHandleOwnership.DoNotTransfer);
            Com.Connectsdk.Service.Capability.Listeners.IResponseListener p1 = Java.Lang.Object.GetObject<Com.Connectsdk.Service.Capability.Listeners.IResponseListener>(native_p1, JniHandleOwnership.DoNotTransfer);
            __this.CloseApp(p0, p1);
        }

        /// <summary>
        /// Calls Java closeApp with a LaunchSession and a ResponseListener. Either one may be null;
        /// it is sent as IntPtr.Zero, which Java sees as null.
        /// </summary>
        public unsafe void CloseApp(Com.Connectsdk.Service.Sessions.LaunchSession p0, Com.Connectsdk.Service.Capability.Listeners.IResponseListener p1)
        {
            if (id_closeApp_Lcom_connectsdk_service_sessions_LaunchSession_Lcom_connectsdk_service_capability_listeners_ResponseListener_ == IntPtr.Zero)
            {
                id_closeApp_Lcom_connectsdk_service_sessions_LaunchSession_Lcom_connectsdk_service_capability_listeners_ResponseListener_ = JNIEnv.GetMethodID(class_ref, "closeApp", "(Lcom/connectsdk/service/sessions/LaunchSession;Lcom/connectsdk/service/capability/listeners/ResponseListener;)V");
            }
            // Arguments go into a stack buffer sized to the Java parameter count, two here, in the
            // order the descriptor lists them. The buffer needs no freeing and lives only for this
            // call.
            JValue* __args = stackalloc JValue[2];
            __args[0] = new JValue(p0 == null ? IntPtr.Zero : p0.Handle);
            // The listener is typed as an interface, so it is cast to Java.Lang.Object to reach
            // Handle. If the listener object does not derive from Java.Lang.Object, the explicit
            // cast throws InvalidCastException.
            __args[1] = new JValue(p1 == null ? IntPtr.Zero : ((Java.Lang.Object)p1).Handle);
            // Void call, so nothing comes back through this method.
            JNIEnv.CallVoidMethod(base.Handle, id_closeApp_Lcom_connectsdk_service_sessions_LaunchSession_Lcom_connectsdk_service_capability_listeners_ResponseListener_, __args);
        }

        /// <summary>
        /// _JniMarshal_PPL_V takes the environment, the target and one reference argument, and
        /// returns void.
        /// </summary>
        static Delegate GetGetAppList_Lcom_connectsdk_service_capability_Launcher_AppListListener_Handler()
        {
            if (cb_getAppList_Lcom_connectsdk_service_capability_Launcher_AppListListener_ == null)
            {
                cb_getAppList_Lcom_connectsdk_service_capability_Launcher_AppListListener_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPL_V(n_GetAppList_Lcom_connectsdk_service_capability_Launcher_AppListListener_));
            }
            return cb_getAppList_Lcom_connectsdk_service_capability_Launcher_AppListListener_;
        }

        /// <summary>
        /// Wraps the app-list listener handle and forwards it to the managed GetAppList on the
        /// target.
        /// </summary>
        static void n_GetAppList_Lcom_connectsdk_service_capability_Launcher_AppListListener_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            ILauncher __this = Java.Lang.Object.GetObject<ILauncher>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            ILauncherAppListListener p0 = Java.Lang.Object.GetObject<ILauncherAppListListener>(native_p0, JniHandleOwnership.DoNotTransfer);
            __this.GetAppList(p0);
        }

        /// <summary>
        /// One-argument call: the single JValue slot holds the listener handle, or IntPtr.Zero for
        /// null.
        /// </summary>
        public unsafe void GetAppList(ILauncherAppListListener p0)
        {
            if (id_getAppList_Lcom_connectsdk_service_capability_Launcher_AppListListener_ == IntPtr.Zero)
            {
                id_getAppList_Lcom_connectsdk_service_capability_Launcher_AppListListener_ = JNIEnv.GetMethodID(class_ref, "getAppList", "(Lcom/connectsdk/service/capability/Launcher$AppListListener;)V");
            }
            JValue* __args = stackalloc JValue[1];
            __args[0] = new JValue(p0 == null ? IntPtr.Zero : ((Java.Lang.Object)p0).Handle);
            JNIEnv.CallVoidMethod(base.Handle, id_getAppList_Lcom_connectsdk_service_capability_Launcher_AppListListener_, __args);
        }

        /// <summary>
        /// Same two-reference, void-result delegate shape as the CloseApp handler.
        /// </summary>
        static Delegate GetGetAppState_Lcom_connectsdk_service_sessions_LaunchSession_Lcom_connectsdk_service_capability_Launcher_AppStateListener_Handler()
        {
            if (cb_getAppState_Lcom_connectsdk_service_sessions_LaunchSession_Lcom_connectsdk_service_capability_Launcher_AppStateListener_ == null)
            {
                cb_getAppState_Lcom_connectsdk_service_sessions_LaunchSession_Lcom_connectsdk_service_capability_Launcher_AppStateListener_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPLL_V(n_GetAppState_Lcom_connectsdk_service_sessions_LaunchSession_Lcom_connectsdk_service_capability_Launcher_AppStateListener_));
            }
            return cb_getAppState_Lcom_connectsdk_service_sessions_LaunchSession_Lcom_connectsdk_service_capability_Launcher_AppStateListener_;
        }

        /// <summary>
        /// Wraps the session first and the state listener second, the same order Java passed them,
        /// then calls GetAppState.
        /// </summary>
        static void n_GetAppState_Lcom_connectsdk_service_sessions_LaunchSession_Lcom_connectsdk_service_capability_Launcher_AppStateListener_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
        {
            ILauncher __this = Java.Lang.Object.GetObject<ILauncher>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            Com.Connectsdk.Service.Sessions.LaunchSession p0 = Java.Lang.Object.GetObject<Com.Connectsdk.Service.Sessions.LaunchSession>(native_p0, JniHandleOwnership.DoNotTransfer);
            ILauncherAppStateListener p1 = Java.Lang.Object.GetObject<ILauncherAppStateListener>(native_p1, JniHandleOwnership.DoNotTransfer);
            __this.GetAppState(p0, p1);
        }

        /// <summary>
        /// Same shape as CloseApp: session first, then listener, in descriptor order. Swapping the
        /// slots would hand Java objects of the wrong types for each parameter.
        /// </summary>
        public unsafe void GetAppState(Com.Connectsdk.Service.Sessions.LaunchSession p0, ILauncherAppStateListener p1)
        {
            if (id_getAppState_Lcom_connectsdk_service_sessions_LaunchSession_Lcom_connectsdk_service_capability_Launcher_AppStateListener_ == IntPtr.Zero)
            {
                id_getAppState_Lcom_connectsdk_service_sessions_LaunchSession_Lcom_connectsdk_service_capability_Launcher_AppStateListener_ = JNIEnv.GetMethodID(class_ref, "getAppState", "(Lcom/connectsdk/service/sessions/LaunchSession;Lcom/connectsdk/service/capability/Launcher$AppStateListener;)V");
            }
            JValue* __args = stackalloc JValue[2];
            __args[0] = new JValue(p0 == null ? IntPtr.Zero : p0.Handle);
            __args[1] = new JValue(p1 == null ? IntPtr.Zero : ((Java.Lang.Object)p1).Handle);
            JNIEnv.CallVoidMethod(base.Handle, id_getAppState_Lcom_connectsdk_service_sessions_LaunchSession_Lcom_connectsdk_service_capability_Launcher_AppStateListener_, __args);
        }

        /// <summary>
        /// Lazily builds the delegate for n_GetRunningApp using the one-reference, void-result
        /// shape.
        /// </summary>
        static Delegate GetGetRunningApp_Lcom_connectsdk_service_capability_Launcher_AppInfoListener_Handler()
        {
            if (cb_getRunningApp_Lcom_connectsdk_service_capability_Launcher_AppInfoListener_ == null)
            {
                cb_getRunningApp_Lcom_connectsdk_service_capability_Launcher_AppInfoListener_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPL_V(n_GetRunningApp_Lcom_connectsdk_service_capability_Launcher_AppInfoListener_));
            }
            return cb_getRunningApp_Lcom_connectsdk_service_capability_Launcher_AppInfoListener_;
        }

        /// <summary>
        /// Wraps the app-info listener handle and forwards it to the managed GetRunningApp.
        /// </summary>
        static void n_GetRunningApp_Lcom_connectsdk_service_capability_Launcher_AppInfoListener_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            ILauncher __this = Java.Lang.Object.GetObject<ILauncher>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            ILauncherAppInfoListener p0 = Java.Lang.Object.GetObject<ILauncherAppInfoListener>(native_p0, JniHandleOwnership.DoNotTransfer);
            __this.GetRunningApp(p0);
        }

        /// <summary>
        /// Passes only the listener; the descriptor "(L...Launcher$AppInfoListener;)V" has one
        /// reference parameter and a void result.
        /// </summary>
        public unsafe void GetRunningApp(ILauncherAppInfoListener p0)
        {
            if (id_getRunningApp_Lcom_connectsdk_service_capability_Launcher_AppInfoListener_ == IntPtr.Zero)
            {
                id_getRunningApp_Lcom_connectsdk_service_capability_Launcher_AppInfoListener_ = JNIEnv.GetMethodID(class_ref, "getRunningApp", "(Lcom/connectsdk/service/capability/Launcher$AppInfoListener;)V");
            }
            JValue* __args = stackalloc JValue[1];
            __args[0] = new JValue(p0 == null ? IntPtr.Zero : ((Java.Lang.Object)p0).Handle);
            JNIEnv.CallVoidMethod(base.Handle, id_getRunningApp_Lcom_connectsdk_service_capability_Launcher_AppInfoListener_, __args);
        }

        /// <summary>
        /// Builds the delegate for n_LaunchApp with two reference arguments: the string and the
        /// listener.
        /// </summary>
        static Delegate GetLaunchApp_Ljava_lang_String_Lcom_connectsdk_service_capability_Launcher_AppLaunchListener_Handler()
        {
            if (cb_launchApp_Ljava_lang_String_Lcom_connectsdk_service_capability_Launcher_AppLaunchListener_ == null)
            {
                cb_launchApp_Ljava_lang_String_Lcom_connectsdk_service_capability_Launcher_AppLaunchListener_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPLL_V(n_LaunchApp_Ljava_lang_String_Lcom_connectsdk_service_capability_Launcher_AppLaunchListener_));
            }
            return cb_launchApp_Ljava_lang_String_Lcom_connectsdk_service_capability_Launcher_AppLaunchListener_;
        }

        static void n_LaunchApp_Ljava_lang_String_Lcom_connectsdk_service_capability_Launcher_AppLaunchListener_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
        {
            ILauncher __this = Java.Lang.Object.GetObject<ILauncher>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // The Java string arrives as a handle and is copied into a managed string. The Java
            // string itself stays owned by the caller.
            string p0 = JNIEnv.GetString(native_p0, JniHandleOwnership.DoNotTransfer);
            ILauncherAppLaunchListener p1 = Java.Lang.Object.GetObject<ILauncherAppLaunchListener>(native_p1, JniHandleOwnership.DoNotTransfer);
            __this.LaunchApp(p0, p1);
        }

        /// <summary>
        /// A C# string has no existing Java handle, unlike the object arguments, so a Java string
        /// has to be created for the call.
        /// </summary>
        public unsafe void LaunchApp(string p0, ILauncherAppLaunchListener p1)
        {
            if (id_launchApp_Ljava_lang_String_Lcom_connectsdk_service_capability_Launcher_AppLaunchListener_ == IntPtr.Zero)
            {
                id_launchApp_Ljava_lang_String_Lcom_connectsdk_service_capability_Launcher_AppLaunchListener_ = JNIEnv.GetMethodID(class_ref, "launchApp", "(Ljava/lang/String;Lcom/connectsdk/service/capability/Launcher$AppLaunchListener;)V");
            }
            // Creates a local reference to a new Java string holding p0. It is deleted after the
            // call so that repeated launches do not pile up local references.
            IntPtr native_p0 = JNIEnv.NewString(p0);
            JValue* __args = stackalloc JValue[2];
            __args[0] = new JValue(native_p0);
            __args[1] = new JValue(p1 == null ? IntPtr.Zero : ((Java.Lang.Object)p1).Handle);
            JNIEnv.CallVoidMethod(base.Handle, id_launchApp_Ljava_lang_String_Lcom_connectsdk_service_capability_Launcher_AppLaunchListener_, __args);
            // Runs only after CallVoidMethod, because Java reads the string during the call.
            JNIEnv.DeleteLocalRef(native_p0);
        }

        /// <summary>
        /// Delegate for n_LaunchAppStore, built in the same lazy way as the LaunchApp handler.
        /// </summary>
        static Delegate GetLaunchAppStore_Ljava_lang_String_Lcom_connectsdk_service_capability_Launcher_AppLaunchListener_Handler()
        {
            if (cb_launchAppStore_Ljava_lang_String_Lcom_connectsdk_service_capability_Launcher_AppLaunchListener_ == null)
            {
                cb_launchAppStore_Ljava_lang_String_Lcom_connectsdk_service_capability_Launcher_AppLaunchListener_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPLL_V(n_LaunchAppStore_Ljava_lang_String_Lcom_connectsdk_service_capability_Launcher_AppLaunchListener_));
            }
            return cb_launchAppStore_Ljava_lang_String_Lcom_connectsdk_service_capability_Launcher_AppLaunchListener_;
        }

        /// <summary>
        /// Same string-and-listener unwrapping as n_LaunchApp, forwarded to the managed
        /// LaunchAppStore.
        /// </summary>
        static void n_LaunchAppStore_Ljava_lang_String_Lcom_connectsdk_service_capability_Launcher_AppLaunchListener_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
        {
            ILauncher __this = Java.Lang.Object.GetObject<ILauncher>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            string p0 = JNIEnv.GetString(native_p0, JniHandleOwnership.DoNotTransfer);
            ILauncherAppLaunchListener p1 = Java.Lang.Object.GetObject<ILauncherAppLaunchListener>(native_p1, JniHandleOwnership.DoNotTransfer);
            __this.LaunchAppStore(p0, p1);
        }

        /// <summary>
        /// Same create-call-delete string handling as LaunchApp, aimed at Java launchAppStore.
        /// </summary>
        public unsafe void LaunchAppStore(string p0, ILauncherAppLaunchListener p1)
        {
            if (id_launchAppStore_Ljava_lang_String_Lcom_connectsdk_service_capability_Launcher_AppLaunchListener_ == IntPtr.Zero)
            {
                id_launchAppStore_Ljava_lang_String_Lcom_connectsdk_service_capability_Launcher_AppLaunchListener_ = JNIEnv.GetMethodID(class_ref, "launchAppStore", "(Ljava/lang/String;Lcom/connectsdk/service/capability/Launcher$AppLaunchListener;)V");
            }
            IntPtr native_p0 = JNIEnv.NewString(p0);
            JValue* __args = stackalloc JValue[2];
            __args[0] = new JValue(native_p0);
            __args[1] = new JValue(p1 == null ? IntPtr.Zero : ((Java.Lang.Object)p1).Handle);
            JNIEnv.CallVoidMethod(base.Handle, id_launchAppStore_Ljava_lang_String_Lcom_connectsdk_service_capability_Launcher_AppLaunchListener_, __args);
            JNIEnv.DeleteLocalRef(native_p0);
        }

        /// <summary>
        /// Delegate for the two-argument launchAppWithInfo callback: an AppInfo and a listener,
        /// void result.
        /// </summary>
        static Delegate GetLaunchAppWithInfo_Lcom_connectsdk_core_AppInfo_Lcom_connectsdk_service_capability_Launcher_AppLaunchListener_Handler()
        {
            if (cb_launchAppWithInfo_Lcom_connectsdk_core_AppInfo_Lcom_connectsdk_service_capability_Launcher_AppLaunchListener_ == null)
            {
                cb_launchAppWithInfo_Lcom_connectsdk_core_AppInfo_Lcom_connectsdk_service_capability_Launcher_AppLaunchListener_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPLL_V(n_LaunchAppWithInfo_Lcom_connectsdk_core_AppInfo_Lcom_connectsdk_service_capability_Launcher_AppLaunchListener_));
            }
            return cb_launchAppWithInfo_Lcom_connectsdk_core_AppInfo_Lcom_connectsdk_service_capability_Launcher_AppLaunchListener_;
        }

        /// <summary>
        /// Wraps the AppInfo and listener handles without taking ownership, then calls the
        /// two-argument LaunchAppWithInfo.
        /// </summary>
        static void n_LaunchAppWithInfo_Lcom_connectsdk_core_AppInfo_Lcom_connectsdk_service_capability_Launcher_AppLaunchListener_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
        {
            ILauncher __this = Java.Lang.Object.GetObject<ILauncher>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            Com.Connectsdk.Core.AppInfo p0 = Java.Lang.Object.GetObject<Com.Connectsdk.Core.AppInfo>(native_p0, JniHandleOwnership.DoNotTransfer);
            ILauncherAppLaunchListener p1 = Java.Lang.Object.GetObject<ILauncherAppLaunchListener>(native_p1, JniHandleOwnership.DoNotTransfer);
            __this.LaunchAppWithInfo(p0, p1);
        }

        /// <summary>
        /// Two-argument overload. The AppInfo handle already exists and is passed as it is, so no
        /// local reference is created or freed here.
        /// </summary>
        public unsafe void LaunchAppWithInfo(Com.Connectsdk.Core.AppInfo p0, ILauncherAppLaunchListener p1)
        {
            if (id_launchAppWithInfo_Lcom_connectsdk_core_AppInfo_Lcom_connectsdk_service_capability_Launcher_AppLaunchListener_ == IntPtr.Zero)
            {
                id_launchAppWithInfo_Lcom_connectsdk_core_AppInfo_Lcom_connectsdk_service_capability_Launcher_AppLaunchListener_ = JNIEnv.GetMethodID(class_ref, "launchAppWithInfo", "(Lcom/connectsdk/core/AppInfo;Lcom/connectsdk/service/capability/Launcher$AppLaunchListener;)V");
            }
            JValue* __args = stackalloc JValue[2];
            __args[0] = new JValue(p0 == null ? IntPtr.Zero : p0.Handle);
            __args[1] = new JValue(p1 == null ? IntPtr.Zero : ((Java.Lang.Object)p1).Handle);
            JNIEnv.CallVoidMethod(base.Handle, id_launchAppWithInfo_Lcom_connectsdk_core_AppInfo_Lcom_connectsdk_service_capability_Launcher_AppLaunchListener_, __args);
        }

        /// <summary>
        /// _JniMarshal_PPLLL_V takes three reference arguments, matching the overload with the
        /// extra java.lang.Object parameter.
        /// </summary>
        static Delegate GetLaunchAppWithInfo_Lcom_connectsdk_core_AppInfo_Ljava_lang_Object_Lcom_connectsdk_service_capability_Launcher_AppLaunchListener_Handler()
        {
            if (cb_launchAppWithInfo_Lcom_connectsdk_core_AppInfo_Ljava_lang_Object_Lcom_connectsdk_service_capability_Launcher_AppLaunchListener_ == null)
            {
                cb_launchAppWithInfo_Lcom_connectsdk_core_AppInfo_Ljava_lang_Object_Lcom_connectsdk_service_capability_Launcher_AppLaunchListener_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPLLL_V(n_LaunchAppWithInfo_Lcom_connectsdk_core_AppInfo_Ljava_lang_Object_Lcom_connectsdk_service_capability_Launcher_AppLaunchListener_));
            }
            return cb_launchAppWithInfo_Lcom_connectsdk_core_AppInfo_Ljava_lang_Object_Lcom_connectsdk_service_capability_Launcher_AppLaunchListener_;
        }

        static void n_LaunchAppWithInfo_Lcom_connectsdk_core_AppInfo_Ljava_lang_Object_Lcom_connectsdk_service_capability_Launcher_AppLaunchListener_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
        {
            ILauncher __this = Java.Lang.Object.GetObject<ILauncher>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            Com.Connectsdk.Core.AppInfo p0 = Java.Lang.Object.GetObject<Com.Connectsdk.Core.AppInfo>(native_p0, JniHandleOwnership.DoNotTransfer);
            // Java types the middle argument only as java.lang.Object, so it is wrapped as a plain
            // Java.Lang.Object.
            Java.Lang.Object p1 = Java.Lang.Object.GetObject<Java.Lang.Object>(native_p1, JniHandleOwnership.DoNotTransfer);
            ILauncherAppLaunchListener p2 = Java.Lang.Object.GetObject<ILauncherAppLaunchListener>(native_p2, JniHandleOwnership.DoNotTransfer);
            __this.LaunchAppWithInfo(p0, p1, p2);
        }

        /// <summary>
        /// GetMethodID picks a method by name and descriptor together, so this overload's own
        /// descriptor and ID field keep it apart from the two-argument one. For example,
        /// "(Lcom/connectsdk/core/AppInfo;Ljava/lang/Object;Lcom/connectsdk/service/capability/Launcher$AppLaunchListener;)V"
        /// selects this overload.
        /// </summary>
        public unsafe void LaunchAppWithInfo(Com.Connectsdk.Core.AppInfo p0, Java.Lang.Object p1, ILauncherAppLaunchListener p2)
        {
            if (id_launchAppWithInfo_Lcom_connectsdk_core_AppInfo_Ljava_lang_Object_Lcom_connectsdk_service_capability_Launcher_AppLaunchListener_ == IntPtr.Zero)
            {
                id_launchAppWithInfo_Lcom_connectsdk_core_AppInfo_Ljava_lang_Object_Lcom_connectsdk_service_capability_Launcher_AppLaunchListener_ = JNIEnv.GetMethodID(class_ref, "launchAppWithInfo", "(Lcom/connectsdk/core/AppInfo;Ljava/lang/Object;Lcom/connectsdk/service/capability/Launcher$AppLaunchListener;)V");
            }
            JValue* __args = stackalloc JValue[3];
            __args[0] = new JValue(p0 == null ? IntPtr.Zero : p0.Handle);
            // p1 is already a Java.Lang.Object, so it needs no cast to reach its Handle, unlike
            // the listener in the next slot.
            __args[1] = new JValue(p1 == null ? IntPtr.Zero : p1.Handle);
            __args[2] = new JValue(p2 == null ? IntPtr.Zero : ((Java.Lang.Object)p2).Handle);
            JNIEnv.CallVoidMethod(base.Handle, id_launchAppWithInfo_Lcom_connectsdk_core_AppInfo_Ljava_lang_Object_Lcom_connectsdk_service_capability_Launcher_AppLaunchListener_, __args);
        }

        /// <summary>
        /// Delegate for n_LaunchBrowser, taking a string and a listener.
        /// </summary>
        static Delegate GetLaunchBrowser_Ljava_lang_String_Lcom_connectsdk_service_capability_Launcher_AppLaunchListener_Handler()
        {
            if (cb_launchBrowser_Ljava_lang_String_Lcom_connectsdk_service_capability_Launcher_AppLaunchListener_ == null)
            {
                cb_launchBrowser_Ljava_lang_String_Lcom_connectsdk_service_capability_Launcher_AppLaunchListener_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPLL_V(n_LaunchBrowser_Ljava_lang_String_Lcom_connectsdk_service_capability_Launcher_AppLaunchListener_));
            }
            return cb_launchBrowser_Ljava_lang_String_Lcom_connectsdk_service_capability_Launcher_AppLaunchListener_;
        }

        /// <summary>
        /// Copies the Java string argument into a managed string and wraps the listener, then calls
        /// LaunchBrowser.
        /// </summary>
        static void n_LaunchBrowser_Ljava_lang_String_Lcom_connectsdk_service_capability_Launcher_AppLaunchListener_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
        {
            ILauncher __this = Java.Lang.Object.GetObject<ILauncher>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            string p0 = JNIEnv.GetString(native_p0, JniHandleOwnership.DoNotTransfer);
            ILauncherAppLaunchListener p1 = Java.Lang.Object.GetObject<ILauncherAppLaunchListener>(native_p1, JniHandleOwnership.DoNotTransfer);
            __this.LaunchBrowser(p0, p1);
        }

        /// <summary>
        /// Creates a temporary Java string for p0, passes it with the listener to Java
        /// launchBrowser, and deletes the string after the call.
        /// </summary>
        public unsafe void LaunchBrowser(string p0, ILauncherAppLaunchListener p1)
        {
            if (id_launchBrowser_Ljava_lang_String_Lcom_connectsdk_service_capability_Launcher_AppLaunchListener_ == IntPtr.Zero)
            {
                id_launchBrowser_Ljava_lang_String_Lcom_connectsdk_service_capability_Launcher_AppLaunchListener_ = JNIEnv.GetMethodID(class_ref, "launchBrowser", "(Ljava/lang/String;Lcom/connectsdk/service/capability/Launcher$AppLaunchListener;)V");
            }
            IntPtr native_p0 = JNIEnv.NewString(p0);
            JValue* __args = stackalloc JValue[2];
            __args[0] = new JValue(native_p0);
            __args[1] = new JValue(p1 == null ? IntPtr.Zero : ((Java.Lang.Object)p1).Handle);
            JNIEnv.CallVoidMethod(base.Handle, id_launchBrowser_Ljava_lang_String_Lcom_connectsdk_service_capability_Launcher_AppLaunchListener_, __args);
            JNIEnv.DeleteLocalRef(native_p0);
        }

        /// <summary>
        /// Delegate for n_LaunchHulu, taking a string and a listener.
        /// </summary>
        static Delegate GetLaunchHulu_Ljava_lang_String_Lcom_connectsdk_service_capability_Launcher_AppLaunchListener_Handler()
        {
            if (cb_launchHulu_Ljava_lang_String_Lcom_connectsdk_service_capability_Launcher_AppLaunchListener_ == null)
            {
                cb_launchHulu_Ljava_lang_String_Lcom_connectsdk_service_capability_Launcher_AppLaunchListener_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPLL_V(n_LaunchHulu_Ljava_lang_String_Lcom_connectsdk_service_capability_Launcher_AppLaunchListener_));
            }
            return cb_launchHulu_Ljava_lang_String_Lcom_connectsdk_service_capability_Launcher_AppLaunchListener_;
        }

        /// <summary>
        /// Unwraps the string and listener the same way as the other single-string launch
        /// callbacks, then calls LaunchHulu.
        /// </summary>
        static void n_LaunchHulu_Ljava_lang_String_Lcom_connectsdk_service_capability_Launcher_AppLaunchListener_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
        {
            ILauncher __this = Java.Lang.Object.GetObject<ILauncher>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            string p0 = JNIEnv.GetString(native_p0, JniHandleOwnership.DoNotTransfer);
            ILauncherAppLaunchListener p1 = Java.Lang.Object.GetObject<ILauncherAppLaunchListener>(native_p1, JniHandleOwnership.DoNotTransfer);
            __this.LaunchHulu(p0, p1);
        }

        /// <summary>
        /// Same temporary-string path as LaunchApp, calling Java launchHulu.
        /// </summary>
        public unsafe void LaunchHulu(string p0, ILauncherAppLaunchListener p1)
        {
            if (id_launchHulu_Ljava_lang_String_Lcom_connectsdk_service_capability_Launcher_AppLaunchListener_ == IntPtr.Zero)
            {
                id_launchHulu_Ljava_lang_String_Lcom_connectsdk_service_capability_Launcher_AppLaunchListener_ = JNIEnv.GetMethodID(class_ref, "launchHulu", "(Ljava/lang/String;Lcom/connectsdk/service/capability/Launcher$AppLaunchListener;)V");
            }
            IntPtr native_p0 = JNIEnv.NewString(p0);
            JValue* __args = stackalloc JValue[2];
            __args[0] = new JValue(native_p0);
            __args[1] = new JValue(p1 == null ? IntPtr.Zero : ((Java.Lang.Object)p1).Handle);
            JNIEnv.CallVoidMethod(base.Handle, id_launchHulu_Ljava_lang_String_Lcom_connectsdk_service_capability_Launcher_AppLaunchListener_, __args);
            JNIEnv.DeleteLocalRef(native_p0);
        }

        /// <summary>
        /// Delegate for n_LaunchNetflix, taking a string and a listener.
        /// </summary>
        static Delegate GetLaunchNetflix_Ljava_lang_String_Lcom_connectsdk_service_capability_Launcher_AppLaunchListener_Handler()
        {
            if (cb_launchNetflix_Ljava_lang_String_Lcom_connectsdk_service_capability_Launcher_AppLaunchListener_ == null)
            {
                cb_launchNetflix_Ljava_lang_String_Lcom_connectsdk_service_capability_Launcher_AppLaunchListener_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPLL_V(n_LaunchNetflix_Ljava_lang_String_Lcom_connectsdk_service_capability_Launcher_AppLaunchListener_));
            }
            return cb_launchNetflix_Ljava_lang_String_Lcom_connectsdk_service_capability_Launcher_AppLaunchListener_;
        }

        /// <summary>
        /// Unwraps the string and listener, then forwards both to LaunchNetflix.
        /// </summary>
        static void n_LaunchNetflix_Ljava_lang_String_Lcom_connectsdk_service_capability_Launcher_AppLaunchListener_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
        {
            ILauncher __this = Java.Lang.Object.GetObject<ILauncher>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            string p0 = JNIEnv.GetString(native_p0, JniHandleOwnership.DoNotTransfer);
            ILauncherAppLaunchListener p1 = Java.Lang.Object.GetObject<ILauncherAppLaunchListener>(native_p1, JniHandleOwnership.DoNotTransfer);
            __this.LaunchNetflix(p0, p1);
        }

        /// <summary>
        /// Same temporary-string path as LaunchApp, calling Java launchNetflix.
        /// </summary>
        public unsafe void LaunchNetflix(string p0, ILauncherAppLaunchListener p1)
        {
            if (id_launchNetflix_Ljava_lang_String_Lcom_connectsdk_service_capability_Launcher_AppLaunchListener_ == IntPtr.Zero)
            {
                id_launchNetflix_Ljava_lang_String_Lcom_connectsdk_service_capability_Launcher_AppLaunchListener_ = JNIEnv.GetMethodID(class_ref, "launchNetflix", "(Ljava/lang/String;Lcom/connectsdk/service/capability/Launcher$AppLaunchListener;)V");
            }
            IntPtr native_p0 = JNIEnv.NewString(p0);
            JValue* __args = stackalloc JValue[2];
            __args[0] = new JValue(native_p0);
            __args[1] = new JValue(p1 == null ? IntPtr.Zero : ((Java.Lang.Object)p1).Handle);
            JNIEnv.CallVoidMethod(base.Handle, id_launchNetflix_Ljava_lang_String_Lcom_connectsdk_service_capability_Launcher_AppLaunchListener_, __args);
            JNIEnv.DeleteLocalRef(native_p0);
        }

        /// <summary>
        /// Delegate for the two-argument n_LaunchYouTube; the float overload has its own cached
        /// delegate.
        /// </summary>
        static Delegate GetLaunchYouTube_Ljava_lang_String_Lcom_connectsdk_service_capability_Launcher_AppLaunchListener_Handler()
        {
            if (cb_launchYouTube_Ljava_lang_String_Lcom_connectsdk_service_capability_Launcher_AppLaunchListener_ == null)
            {
                cb_launchYouTube_Ljava_lang_String_Lcom_connectsdk_service_capability_Launcher_AppLaunchListener_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPLL_V(n_LaunchYouTube_Ljava_lang_String_Lcom_connectsdk_service_capability_Launcher_AppLaunchListener_));
            }
            return cb_launchYouTube_Ljava_lang_String_Lcom_connectsdk_service_capability_Launcher_AppLaunchListener_;
        }

        /// <summary>
        /// Unwraps the string and listener for the two-argument LaunchYouTube overload.
        /// </summary>
        static void n_LaunchYouTube_Ljava_lang_String_Lcom_connectsdk_service_capability_Launcher_AppLaunchListener_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
        {
            ILauncher __this = Java.Lang.Object.GetObject<ILauncher>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            string p0 = JNIEnv.GetString(native_p0, JniHandleOwnership.DoNotTransfer);
            ILauncherAppLaunchListener p1 = Java.Lang.Object.GetObject<ILauncherAppLaunchListener>(native_p1, JniHandleOwnership.DoNotTransfer);
            __this.LaunchYouTube(p0, p1);
        }

        /// <summary>
        /// Two-argument overload with descriptor "(Ljava/lang/String;L...AppLaunchListener;)V"; the
        /// float version below has a separate ID field.
        /// </summary>
        public unsafe void LaunchYouTube(string p0, ILauncherAppLaunchListener p1)
        {
            if (id_launchYouTube_Ljava_lang_String_Lcom_connectsdk_service_capability_Launcher_AppLaunchListener_ == IntPtr.Zero)
            {
                id_launchYouTube_Ljava_lang_String_Lcom_connectsdk_service_capability_Launcher_AppLaunchListener_ = JNIEnv.GetMethodID(class_ref, "launchYouTube", "(Ljava/lang/String;Lcom/connectsdk/service/capability/Launcher$AppLaunchListener;)V");
            }
            IntPtr native_p0 = JNIEnv.NewString(p0);
            JValue* __args = stackalloc JValue[2];
            __args[0] = new JValue(native_p0);
            __args[1] = new JValue(p1 == null ? IntPtr.Zero : ((Java.Lang.Object)p1).Handle);
            JNIEnv.CallVoidMethod(base.Handle, id_launchYouTube_Ljava_lang_String_Lcom_connectsdk_service_capability_Launcher_AppLaunchListener_, __args);
            JNIEnv.DeleteLocalRef(native_p0);
        }

        /// <summary>
        /// _JniMarshal_PPLFL_V carries a float by value between the two reference arguments, and
        /// returns void.
        /// </summary>
        static Delegate GetLaunchYouTube_Ljava_lang_String_FLcom_connectsdk_service_capability_Launcher_AppLaunchListener_Handler()
        {
            if (cb_launchYouTube_Ljava_lang_String_FLcom_connectsdk_service_capability_Launcher_AppLaunchListener_ == null)
            {
                cb_launchYouTube_Ljava_lang_String_FLcom_connectsdk_service_capability_Launcher_AppLaunchListener_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPLFL_V(n_LaunchYouTube_Ljava_lang_String_FLcom_connectsdk_service_capability_Launcher_AppLaunchListener_));
            }
            return cb_launchYouTube_Ljava_lang_String_FLcom_connectsdk_service_capability_Launcher_AppLaunchListener_;
        }

        /// <summary>
        /// The float arrives as a plain value, so it needs no conversion or ownership handling,
        /// unlike the string and the listener.
        /// </summary>
        static void n_LaunchYouTube_Ljava_lang_String_FLcom_connectsdk_service_capability_Launcher_AppLaunchListener_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0, float p1, IntPtr native_p2)
        {
            ILauncher __this = Java.Lang.Object.GetObject<ILauncher>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            string p0 = JNIEnv.GetString(native_p0, JniHandleOwnership.DoNotTransfer);
            ILauncherAppLaunchListener p2 = Java.Lang.Object.GetObject<ILauncherAppLaunchListener>(native_p2, JniHandleOwnership.DoNotTransfer);
            __this.LaunchYouTube(p0, p1, p2);
        }

        public unsafe void LaunchYouTube(string p0, float p1, ILauncherAppLaunchListener p2)
        {
            if (id_launchYouTube_Ljava_lang_String_FLcom_connectsdk_service_capability_Launcher_AppLaunchListener_ == IntPtr.Zero)
            {
                // In this descriptor, F is the Java float between the String and the listener.
                // "(Ljava/lang/String;FL...;)V" reads as String, float, listener, with a void
                // result.
                id_launchYouTube_Ljava_lang_String_FLcom_connectsdk_service_capability_Launcher_AppLaunchListener_ = JNIEnv.GetMethodID(class_ref, "launchYouTube", "(Ljava/lang/String;FLcom/connectsdk/service/capability/Launcher$AppLaunchListener;)V");
            }
            IntPtr native_p0 = JNIEnv.NewString(p0);
            JValue* __args = stackalloc JValue[3];
            __args[0] = new JValue(native_p0);
            // The float goes in as a primitive JValue. Only native_p0 has to be freed once the
            // call returns.
            __args[1] = new JValue(p1);
            __args[2] = new JValue(p2 == null ? IntPtr.Zero : ((Java.Lang.Object)p2).Handle);
            JNIEnv.CallVoidMethod(base.Handle, id_launchYouTube_Ljava_lang_String_FLcom_connectsdk_service_capability_Launcher_AppLaunchListener_, __args);
            JNIEnv.DeleteLocalRef(native_p0);
        }

        /// <summary>
        /// _JniMarshal_PPLL_L takes two reference arguments and returns a reference, because
        /// subscribing yields a subscription object.
        /// </summary>
        static Delegate GetSubscribeAppState_Lcom_connectsdk_service_sessions_LaunchSession_Lcom_connectsdk_service_capability_Launcher_AppStateListener_Handler()
        {
            if (cb_subscribeAppState_Lcom_connectsdk_service_sessions_LaunchSession_Lcom_connectsdk_service_capability_Launcher_AppStateListener_ == null)
            {
                cb_subscribeAppState_Lcom_connectsdk_service_sessions_LaunchSession_Lcom_connectsdk_service_capability_Launcher_AppStateListener_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPLL_L(n_SubscribeAppState_Lcom_connectsdk_service_sessions_LaunchSession_Lcom_connectsdk_service_capability_Launcher_AppStateListener_));
            }
            return cb_subscribeAppState_Lcom_connectsdk_service_sessions_LaunchSession_Lcom_connectsdk_service_capability_Launcher_AppStateListener_;
        }

        /// <summary>
        /// Like n_GetAppState, but the subscription the managed member returns goes back to Java.
        /// </summary>
        static IntPtr n_SubscribeAppState_Lcom_connectsdk_service_sessions_LaunchSession_Lcom_connectsdk_service_capability_Launcher_AppStateListener_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
        {
            ILauncher __this = Java.Lang.Object.GetObject<ILauncher>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            Com.Connectsdk.Service.Sessions.LaunchSession p0 = Java.Lang.Object.GetObject<Com.Connectsdk.Service.Sessions.LaunchSession>(native_p0, JniHandleOwnership.DoNotTransfer);
            ILauncherAppStateListener p1 = Java.Lang.Object.GetObject<ILauncherAppStateListener>(native_p1, JniHandleOwnership.DoNotTransfer);
            // Turns the returned subscription into a new local reference, which Java receives as
            // the method's result.
            return JNIEnv.ToLocalJniHandle(__this.SubscribeAppState(p0, p1));
        }

        /// <summary>
        /// Takes the same arguments as GetAppState, but returns the Java ServiceSubscription
        /// wrapped as IServiceSubscription. Its descriptor ends in that type rather than V.
        /// </summary>
        public unsafe Com.Connectsdk.Service.Command.IServiceSubscription SubscribeAppState(Com.Connectsdk.Service.Sessions.LaunchSession p0, ILauncherAppStateListener p1)
        {
            if (id_subscribeAppState_Lcom_connectsdk_service_sessions_LaunchSession_Lcom_connectsdk_service_capability_Launcher_AppStateListener_ == IntPtr.Zero)
            {
                id_subscribeAppState_Lcom_connectsdk_service_sessions_LaunchSession_Lcom_connectsdk_service_capability_Launcher_AppStateListener_ = JNIEnv.GetMethodID(class_ref, "subscribeAppState", "(Lcom/connectsdk/service/sessions/LaunchSession;Lcom/connectsdk/service/capability/Launcher$AppStateListener;)Lcom/connectsdk/service/command/ServiceSubscription;");
            }
            JValue* __args = stackalloc JValue[2];
            __args[0] = new JValue(p0 == null ? IntPtr.Zero : p0.Handle);
            __args[1] = new JValue(p1 == null ? IntPtr.Zero : ((Java.Lang.Object)p1).Handle);
            // The result's local reference goes to the wrapper through TransferLocalRef, as in the
            // Launcher getter.
            return Java.Lang.Object.GetObject<Com.Connectsdk.Service.Command.IServiceSubscription>(JNIEnv.CallObjectMethod(base.Handle, id_subscribeAppState_Lcom_connectsdk_service_sessions_LaunchSession_Lcom_connectsdk_service_capability_Launcher_AppStateListener_, __args), JniHandleOwnership.TransferLocalRef);
        }

        /// <summary>
        /// Delegate for n_SubscribeRunningApp: one reference argument and a reference result.
        /// </summary>
        static Delegate GetSubscribeRunningApp_Lcom_connectsdk_service_capability_Launcher_AppInfoListener_Handler()
        {
            if (cb_subscribeRunningApp_Lcom_connectsdk_service_capability_Launcher_AppInfoListener_ == null)
            {
                cb_subscribeRunningApp_Lcom_connectsdk_service_capability_Launcher_AppInfoListener_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPL_L(n_SubscribeRunningApp_Lcom_connectsdk_service_capability_Launcher_AppInfoListener_));
            }
            return cb_subscribeRunningApp_Lcom_connectsdk_service_capability_Launcher_AppInfoListener_;
        }

        /// <summary>
        /// Wraps the app-info listener, subscribes through the managed member, and returns the
        /// subscription as a local reference.
        /// </summary>
        static IntPtr n_SubscribeRunningApp_Lcom_connectsdk_service_capability_Launcher_AppInfoListener_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            ILauncher __this = Java.Lang.Object.GetObject<ILauncher>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            ILauncherAppInfoListener p0 = Java.Lang.Object.GetObject<ILauncherAppInfoListener>(native_p0, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle(__this.SubscribeRunningApp(p0));
        }

        /// <summary>
        /// Single-listener counterpart of SubscribeAppState, returning the subscription object that
        /// Java produces.
        /// </summary>
        public unsafe Com.Connectsdk.Service.Command.IServiceSubscription SubscribeRunningApp(ILauncherAppInfoListener p0)
        {
            if (id_subscribeRunningApp_Lcom_connectsdk_service_capability_Launcher_AppInfoListener_ == IntPtr.Zero)
            {
                id_subscribeRunningApp_Lcom_connectsdk_service_capability_Launcher_AppInfoListener_ = JNIEnv.GetMethodID(class_ref, "subscribeRunningApp", "(Lcom/connectsdk/service/capability/Launcher$AppInfoListener;)Lcom/connectsdk/service/command/ServiceSubscription;");
            }
            JValue* __args = stackalloc JValue[1];
            __args[0] = new JValue(p0 == null ? IntPtr.Zero : ((Java.Lang.Object)p0).Handle);
            // CallObjectMethod's local reference is handed to the IServiceSubscription wrapper, so
            // it is not deleted here.
            return Java.Lang.Object.GetObject<Com.Connectsdk.Service.Command.IServiceSubscription>(JNIEnv.CallObjectMethod(base.Handle, id_subscribeRunningApp_Lcom_connectsdk_service_capability_Launcher_AppInfoListener_, __args), JniHandleOwnership.TransferLocalRef);
        }
    }
}
