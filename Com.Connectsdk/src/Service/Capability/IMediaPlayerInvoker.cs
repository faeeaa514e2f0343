/*
 * Lets managed code drive a Java object that implements the Java interface
 * com/connectsdk/service/capability/MediaPlayer, through the managed IMediaPlayer interface. The
 * constructor checks the handle against that interface and keeps a global reference to the
 * object's runtime class. Each managed member looks up its Java method ID against that class once,
 * packs arguments into a stack-allocated JValue array, makes the JNI call and wraps any returned
 * object reference. The static n_ methods run the other way: they turn raw JNI handles into
 * managed objects and forward to a managed IMediaPlayer, and each Get…Handler method builds and
 * caches the delegate for one of them. Dispose releases the class reference.
 */
using System;
using Android.Runtime;
using Com.Connectsdk.Service.Capability;
using Com.Connectsdk.Service.Capability.Listeners;
using Com.Connectsdk.Service.Command;
using Org.Json;

namespace Com.Connectsdk.Service.Capability
{
    /// <summary>
    /// Maps this type to the Java interface name; DoNotGenerateAcw=true means no Java class is
    /// emitted for it, so it only fronts Java objects that already exist.
    /// </summary>
    [global::Android.Runtime.Register ("com/connectsdk/service/capability/MediaPlayer", DoNotGenerateAcw=true)]
    internal class IMediaPlayerInvoker : Java.Lang.Object, IMediaPlayer, ICapabilityMethods, Android.Runtime.IJavaObject, System.IDisposable, Java.Interop.IJavaPeerable
    {
        /// <summary>
        /// Shared by every instance and keyed to the interface name: its JniPeerType is the
        /// interface class that Validate checks against, and its ManagedPeerType backs
        /// ThresholdType.
        /// </summary>
        static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/connectsdk/service/capability/MediaPlayer", typeof (IMediaPlayerInvoker));

        /// <summary>
        /// The interface class, not the concrete class of any wrapped object; it is used only for
        /// the instance check in Validate.
        /// </summary>
        static IntPtr java_class_ref {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            get { return _members; }
        }

        [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override IntPtr ThresholdClass {
            get { return class_ref; }
        }

        [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override global::System.Type ThresholdType {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Global reference to the wrapped object's runtime class, set once in the constructor and
        /// cleared in Dispose. Every GetMethodID lookup below uses it, so no member call can work
        /// until the constructor has filled it.
        /// </summary>
        IntPtr class_ref;

        /// <summary>
        /// Resolves a raw handle to an IMediaPlayer through the runtime's object lookup; transfer
        /// says whether the caller's reference is consumed. The return type allows null.
        /// </summary>
        public static IMediaPlayer? GetObject (IntPtr handle, JniHandleOwnership transfer)
        {
            return global::Java.Lang.Object.GetObject<IMediaPlayer> (handle, transfer);
        }

        /// <summary>
        /// Runs inside the base constructor's argument list, so a handle whose Java class does not
        /// implement the interface throws InvalidCastException before any wrapper state exists. The
        /// message names the handle's actual Java class.
        /// </summary>
        static IntPtr Validate (IntPtr handle)
        {
            if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
                throw new InvalidCastException ("Unable to convert instance of type '" + JNIEnv.GetClassNameFromInstance (handle) + "' to type 'com.connectsdk.service.capability.MediaPlayer'.");
            return handle;
        }

        /// <summary>
        /// Deletes the class reference before base disposal. Setting the field back to zero
        /// afterwards makes a second Dispose call skip the delete instead of freeing the same
        /// global reference twice.
        /// </summary>
        protected override void Dispose (bool disposing)
        {
            if (this.class_ref != IntPtr.Zero)
                JNIEnv.DeleteGlobalRef (this.class_ref);
            this.class_ref = IntPtr.Zero;
            base.Dispose (disposing);
        }

        /// <summary>
        /// Validate has already run through the base call. GetObjectClass returns a local
        /// reference, which is only valid in the current JNI frame. Promoting it to a global
        /// reference lets later calls on any thread reuse it, and deleting the local one at once
        /// frees its slot in the local reference table.
        /// </summary>
        public IMediaPlayerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
        {
            IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
            this.class_ref = JNIEnv.NewGlobalRef (local_ref);
            JNIEnv.DeleteLocalRef (local_ref);
        }

        /// <summary>
        /// Static delegate cache shared by every instance; it stays null until
        /// GetGetMediaPlayerHandler first runs.
        /// </summary>
        static Delegate? cb_getMediaPlayer;
        /// <summary>
        /// Wraps n_GetMediaPlayer in a delegate of shape (env, this) -&gt; object handle through
        /// JNINativeWrapper, then returns the cached delegate on every later call.
        /// </summary>
        static Delegate GetGetMediaPlayerHandler ()
        {
            if (cb_getMediaPlayer == null) {
                cb_getMediaPlayer = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetMediaPlayer);
            }
            return cb_getMediaPlayer;
        }

        /// <summary>
        /// Java-to-managed path. It finds the managed peer for native__this with DoNotTransfer, so
        /// the caller keeps its reference, reads MediaPlayer and hands the result back to Java as a
        /// new local handle. The ! asserts that the peer lookup is non-null.
        /// </summary>
        static IntPtr n_GetMediaPlayer (IntPtr jnienv, IntPtr native__this)
        {
            IMediaPlayer __this = Java.Lang.Object.GetObject<IMediaPlayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return JNIEnv.ToLocalJniHandle ( __this.MediaPlayer);
        }

        /// <summary>
        /// Method ID cache held per instance, because it is resolved against this object's own
        /// class_ref; zero means not looked up yet.
        /// </summary>
        IntPtr id_getMediaPlayer;
        /// <summary>
        /// Calls the Java getMediaPlayer() method, descriptor
        /// "()Lcom/connectsdk/service/capability/MediaPlayer;". The returned local reference goes
        /// to GetObject with TransferLocalRef, so the wrapper takes ownership and this getter never
        /// deletes it.
        /// </summary>
        public IMediaPlayer MediaPlayer {
            get {
                if (id_getMediaPlayer == IntPtr.Zero)
                    id_getMediaPlayer = JNIEnv.GetMethodID (class_ref, "getMediaPlayer", "()Lcom/connectsdk/service/capability/MediaPlayer;");
                return Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.Capability.IMediaPlayer>(JNIEnv.CallObjectMethod(Handle, id_getMediaPlayer), JniHandleOwnership.TransferLocalRef)!;
            }
        }

        /// <summary>
        /// Static delegate cache for the capability-level callback, filled on first request.
        /// </summary>
        static Delegate? cb_getMediaPlayerCapabilityLevel;
        /// <summary>
        /// Builds the (env, this) -&gt; object handle delegate over n_GetMediaPlayerCapabilityLevel
        /// once and reuses it afterwards.
        /// </summary>
        static Delegate GetGetMediaPlayerCapabilityLevelHandler ()
        {
            if (cb_getMediaPlayerCapabilityLevel == null) {
                cb_getMediaPlayerCapabilityLevel = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetMediaPlayerCapabilityLevel);
            }
            return cb_getMediaPlayerCapabilityLevel;
        }

        /// <summary>
        /// Same path as n_GetMediaPlayer: borrow the peer, read the managed property and return the
        /// level object to Java as a fresh local handle.
        /// </summary>
        static IntPtr n_GetMediaPlayerCapabilityLevel (IntPtr jnienv, IntPtr native__this)
        {
            IMediaPlayer __this = Java.Lang.Object.GetObject<IMediaPlayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return JNIEnv.ToLocalJniHandle ( __this.MediaPlayerCapabilityLevel);
        }

        IntPtr id_getMediaPlayerCapabilityLevel;
        /// <summary>
        /// The '$' in the descriptor marks CapabilityPriorityLevel as a type nested in
        /// CapabilityMethods; on the managed side it appears under the flattened name, and a level
        /// comes back as a Java object wrapper, not as a numeric value.
        /// </summary>
        public CapabilityMethodsCapabilityPriorityLevel MediaPlayerCapabilityLevel {
            get {
                if (id_getMediaPlayerCapabilityLevel == IntPtr.Zero)
                    id_getMediaPlayerCapabilityLevel = JNIEnv.GetMethodID (class_ref, "getMediaPlayerCapabilityLevel", "()Lcom/connectsdk/service/capability/CapabilityMethods$CapabilityPriorityLevel;");
                return Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.Capability.CapabilityMethodsCapabilityPriorityLevel>(JNIEnv.CallObjectMethod(Handle, id_getMediaPlayerCapabilityLevel), JniHandleOwnership.TransferLocalRef)!;
            }
        }

        /// <summary>
        /// Static cache for the closeMedia callback delegate; its long name encodes the Java
        /// parameter types so that overloads cannot collide.
        /// </summary>
        static Delegate? cb_closeMedia_Lcom_connectsdk_service_sessions_LaunchSession_Lcom_connectsdk_service_capability_listeners_ResponseListener_;
        /// <summary>
        /// The callback is an Action because closeMedia returns void. Its four IntPtrs are env,
        /// this and the two object arguments.
        /// </summary>
        static Delegate GetCloseMedia_Lcom_connectsdk_service_sessions_LaunchSession_Lcom_connectsdk_service_capability_listeners_ResponseListener_Handler ()
        {
            if (cb_closeMedia_Lcom_connectsdk_service_sessions_LaunchSession_Lcom_connectsdk_service_capability_listeners_ResponseListener_ == null) {
                cb_closeMedia_Lcom_connectsdk_service_sessions_LaunchSession_Lcom_connectsdk_service_capability_listeners_ResponseListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_CloseMedia_Lcom_connectsdk_service_sessions_LaunchSession_Lcom_connectsdk_service_capability_listeners_ResponseListener_);
            }
            return cb_closeMedia_Lcom_connectsdk_service_sessions_LaunchSession_Lcom_connectsdk_service_capability_listeners_ResponseListener_;
        }

        /// <summary>
        /// Both arguments are looked up without taking ownership. p0 is asserted non-null with !,
        /// while p1 goes through as nullable.
        /// </summary>
        static void n_CloseMedia_Lcom_connectsdk_service_sessions_LaunchSession_Lcom_connectsdk_service_capability_listeners_ResponseListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
        {
            IMediaPlayer __this = Java.Lang.Object.GetObject<IMediaPlayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            global::Com.Connectsdk.Service.Sessions.LaunchSession? p0 = Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.Sessions.LaunchSession>(native_p0, JniHandleOwnership.DoNotTransfer);
            global::Com.Connectsdk.Service.Capability.Listeners.IResponseListener? p1 = Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.Capability.Listeners.IResponseListener>(native_p1, JniHandleOwnership.DoNotTransfer);
            __this.CloseMedia (p0!, p1);
        }

        /// <summary>
        /// Per-instance method ID for closeMedia, looked up on the first call.
        /// </summary>
        IntPtr id_closeMedia_Lcom_connectsdk_service_sessions_LaunchSession_Lcom_connectsdk_service_capability_listeners_ResponseListener_;
        /// <summary>
        /// A null argument becomes a null Java reference (IntPtr.Zero). A non-null one is cast to
        /// Java.Lang.Object for its Handle, so callers must pass Java-backed objects. The handles
        /// are only borrowed for the call and are not deleted; the trailing V in the descriptor
        /// means void.
        /// </summary>
        public unsafe void CloseMedia (global::Com.Connectsdk.Service.Sessions.LaunchSession? p0, global::Com.Connectsdk.Service.Capability.Listeners.IResponseListener? p1)
        {
            if (id_closeMedia_Lcom_connectsdk_service_sessions_LaunchSession_Lcom_connectsdk_service_capability_listeners_ResponseListener_ == IntPtr.Zero)
                id_closeMedia_Lcom_connectsdk_service_sessions_LaunchSession_Lcom_connectsdk_service_capability_listeners_ResponseListener_ = JNIEnv.GetMethodID (class_ref, "closeMedia", "(Lcom/connectsdk/service/sessions/LaunchSession;Lcom/connectsdk/service/capability/listeners/ResponseListener;)V");
            JValue* __args = stackalloc JValue [2];
            __args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
            __args [1] = new JValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
            JNIEnv.CallVoidMethod (Handle, id_closeMedia_Lcom_connectsdk_service_sessions_LaunchSession_Lcom_connectsdk_service_capability_listeners_ResponseListener_, __args);
        }

        /// <summary>
        /// Static cache for the callback of the displayImage(MediaInfo, LaunchListener) overload.
        /// </summary>
        static Delegate? cb_displayImage_Lcom_connectsdk_core_MediaInfo_Lcom_connectsdk_service_capability_MediaPlayer_LaunchListener_;
        /// <summary>
        /// Action of four IntPtrs: env, this, the MediaInfo handle and the listener handle.
        /// </summary>
        static Delegate GetDisplayImage_Lcom_connectsdk_core_MediaInfo_Lcom_connectsdk_service_capability_MediaPlayer_LaunchListener_Handler ()
        {
            if (cb_displayImage_Lcom_connectsdk_core_MediaInfo_Lcom_connectsdk_service_capability_MediaPlayer_LaunchListener_ == null) {
                cb_displayImage_Lcom_connectsdk_core_MediaInfo_Lcom_connectsdk_service_capability_MediaPlayer_LaunchListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_DisplayImage_Lcom_connectsdk_core_MediaInfo_Lcom_connectsdk_service_capability_MediaPlayer_LaunchListener_);
            }
            return cb_displayImage_Lcom_connectsdk_core_MediaInfo_Lcom_connectsdk_service_capability_MediaPlayer_LaunchListener_;
        }

        /// <summary>
        /// Both arguments are borrowed with DoNotTransfer and asserted non-null before being passed
        /// to the managed DisplayImage.
        /// </summary>
        static void n_DisplayImage_Lcom_connectsdk_core_MediaInfo_Lcom_connectsdk_service_capability_MediaPlayer_LaunchListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
        {
            IMediaPlayer __this = Java.Lang.Object.GetObject<IMediaPlayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            global::Com.Connectsdk.Core.MediaInfo? p0 = Java.Lang.Object.GetObject<global::Com.Connectsdk.Core.MediaInfo>(native_p0, JniHandleOwnership.DoNotTransfer);
            IMediaPlayerLaunchListener? p1 = Java.Lang.Object.GetObject<IMediaPlayerLaunchListener>(native_p1, JniHandleOwnership.DoNotTransfer);
            __this.DisplayImage (p0!, p1!);
        }

        /// <summary>
        /// Kept apart from the five-string overload's ID because both share the Java name
        /// displayImage and differ only by descriptor.
        /// </summary>
        IntPtr id_displayImage_Lcom_connectsdk_core_MediaInfo_Lcom_connectsdk_service_capability_MediaPlayer_LaunchListener_;
        /// <summary>
        /// Passes two borrowed handles, or IntPtr.Zero for null, in the order the descriptor lists
        /// them: the MediaInfo first, then the LaunchListener.
        /// </summary>
        public unsafe void DisplayImage (global::Com.Connectsdk.Core.MediaInfo? p0, IMediaPlayerLaunchListener? p1)
        {
            if (id_displayImage_Lcom_connectsdk_core_MediaInfo_Lcom_connectsdk_service_capability_MediaPlayer_LaunchListener_ == IntPtr.Zero)
                id_displayImage_Lcom_connectsdk_core_MediaInfo_Lcom_connectsdk_service_capability_MediaPlayer_LaunchListener_ = JNIEnv.GetMethodID (class_ref, "displayImage", "(Lcom/connectsdk/core/MediaInfo;Lcom/connectsdk/service/capability/MediaPlayer$LaunchListener;)V");
            JValue* __args = stackalloc JValue [2];
            __args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
            __args [1] = new JValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
            JNIEnv.CallVoidMethod (Handle, id_displayImage_Lcom_connectsdk_core_MediaInfo_Lcom_connectsdk_service_capability_MediaPlayer_LaunchListener_, __args);
        }

        /// <summary>
        /// Static cache for the callback of the five-string displayImage overload.
        /// </summary>
        static Delegate? cb_displayImage_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Lcom_connectsdk_service_capability_MediaPlayer_LaunchListener_;
        /// <summary>
        /// Eight IntPtrs: env, this, five string handles and the listener handle, in Java parameter
        /// order.
        /// </summary>
        static Delegate GetDisplayImage_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Lcom_connectsdk_service_capability_MediaPlayer_LaunchListener_Handler ()
        {
            if (cb_displayImage_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Lcom_connectsdk_service_capability_MediaPlayer_LaunchListener_ == null) {
                cb_displayImage_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Lcom_connectsdk_service_capability_MediaPlayer_LaunchListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_DisplayImage_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Lcom_connectsdk_service_capability_MediaPlayer_LaunchListener_);
            }
            return cb_displayImage_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Lcom_connectsdk_service_capability_MediaPlayer_LaunchListener_;
        }

        /// <summary>
        /// GetString copies each Java string into a managed string and leaves the Java reference
        /// alone. p1, p4 and p5 are asserted non-null; p0, p2 and p3 go through as nullable.
        /// </summary>
        static void n_DisplayImage_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Lcom_connectsdk_service_capability_MediaPlayer_LaunchListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2, IntPtr native_p3, IntPtr native_p4, IntPtr native_p5)
        {
            IMediaPlayer __this = Java.Lang.Object.GetObject<IMediaPlayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
            string? p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
            string? p2 = JNIEnv.GetString (native_p2, JniHandleOwnership.DoNotTransfer);
            string? p3 = JNIEnv.GetString (native_p3, JniHandleOwnership.DoNotTransfer);
            string? p4 = JNIEnv.GetString (native_p4, JniHandleOwnership.DoNotTransfer);
            IMediaPlayerLaunchListener? p5 = Java.Lang.Object.GetObject<IMediaPlayerLaunchListener>(native_p5, JniHandleOwnership.DoNotTransfer);
            __this.DisplayImage (p0, p1!, p2, p3, p4!, p5!);
        }

        /// <summary>
        /// Per-instance method ID for the five-string displayImage overload.
        /// </summary>
        IntPtr id_displayImage_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Lcom_connectsdk_service_capability_MediaPlayer_LaunchListener_;
        /// <summary>
        /// Unlike the object arguments, each managed string must become a new Java string.
        /// NewString creates local references that this method owns, while the listener handle is
        /// only borrowed.
        /// </summary>
        public unsafe void DisplayImage (string? p0, string? p1, string? p2, string? p3, string? p4, IMediaPlayerLaunchListener? p5)
        {
            if (id_displayImage_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Lcom_connectsdk_service_capability_MediaPlayer_LaunchListener_ == IntPtr.Zero)
                id_displayImage_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Lcom_connectsdk_service_capability_MediaPlayer_LaunchListener_ = JNIEnv.GetMethodID (class_ref, "displayImage", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Lcom/connectsdk/service/capability/MediaPlayer$LaunchListener;)V");
            IntPtr native_p0 = JNIEnv.NewString (p0);
            IntPtr native_p1 = JNIEnv.NewString (p1);
            IntPtr native_p2 = JNIEnv.NewString (p2);
            IntPtr native_p3 = JNIEnv.NewString (p3);
            IntPtr native_p4 = JNIEnv.NewString (p4);
            // Six positional slots matching the descriptor: indices 0 to 4 hold the strings and 5
            // holds the listener. The array lives on the stack, needs no freeing and requires the
            // unsafe context.
            JValue* __args = stackalloc JValue [6];
            __args [0] = new JValue (native_p0);
            __args [1] = new JValue (native_p1);
            __args [2] = new JValue (native_p2);
            __args [3] = new JValue (native_p3);
            __args [4] = new JValue (native_p4);
            __args [5] = new JValue (p5 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p5).Handle);
            JNIEnv.CallVoidMethod (Handle, id_displayImage_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Lcom_connectsdk_service_capability_MediaPlayer_LaunchListener_, __args);
            // Frees the five string references created above; the listener's handle is not deleted
            // because this method never created it. Without these deletes, repeated calls from one
            // long-lived native frame would fill the local reference table.
            JNIEnv.DeleteLocalRef (native_p0);
            JNIEnv.DeleteLocalRef (native_p1);
            JNIEnv.DeleteLocalRef (native_p2);
            JNIEnv.DeleteLocalRef (native_p3);
            JNIEnv.DeleteLocalRef (native_p4);
        }

        /// <summary>
        /// Static cache for the playMedia(MediaInfo, boolean, LaunchListener) callback; the Z in
        /// the name is the JNI code for boolean.
        /// </summary>
        static Delegate? cb_playMedia_Lcom_connectsdk_core_MediaInfo_ZLcom_connectsdk_service_capability_MediaPlayer_LaunchListener_;
        /// <summary>
        /// The delegate's bool parameter takes the Java boolean directly, so no handle lookup is
        /// needed for it.
        /// </summary>
        static Delegate GetPlayMedia_Lcom_connectsdk_core_MediaInfo_ZLcom_connectsdk_service_capability_MediaPlayer_LaunchListener_Handler ()
        {
            if (cb_playMedia_Lcom_connectsdk_core_MediaInfo_ZLcom_connectsdk_service_capability_MediaPlayer_LaunchListener_ == null) {
                cb_playMedia_Lcom_connectsdk_core_MediaInfo_ZLcom_connectsdk_service_capability_MediaPlayer_LaunchListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, bool, IntPtr>) n_PlayMedia_Lcom_connectsdk_core_MediaInfo_ZLcom_connectsdk_service_capability_MediaPlayer_LaunchListener_);
            }
            return cb_playMedia_Lcom_connectsdk_core_MediaInfo_ZLcom_connectsdk_service_capability_MediaPlayer_LaunchListener_;
        }

        /// <summary>
        /// The bool p1 needs no conversion. The two object arguments are borrowed, asserted
        /// non-null and passed in order with p1 between them.
        /// </summary>
        static void n_PlayMedia_Lcom_connectsdk_core_MediaInfo_ZLcom_connectsdk_service_capability_MediaPlayer_LaunchListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, bool p1, IntPtr native_p2)
        {
            IMediaPlayer __this = Java.Lang.Object.GetObject<IMediaPlayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            global::Com.Connectsdk.Core.MediaInfo? p0 = Java.Lang.Object.GetObject<global::Com.Connectsdk.Core.MediaInfo>(native_p0, JniHandleOwnership.DoNotTransfer);
            IMediaPlayerLaunchListener? p2 = Java.Lang.Object.GetObject<IMediaPlayerLaunchListener>(native_p2, JniHandleOwnership.DoNotTransfer);
            __this.PlayMedia (p0!, p1, p2!);
        }

        /// <summary>
        /// Per-instance method ID for the MediaInfo-based playMedia overload.
        /// </summary>
        IntPtr id_playMedia_Lcom_connectsdk_core_MediaInfo_ZLcom_connectsdk_service_capability_MediaPlayer_LaunchListener_;
        /// <summary>
        /// Three slots: the MediaInfo handle, the boolean stored directly in a JValue, and the
        /// listener handle; all handles are borrowed and none is deleted afterwards.
        /// </summary>
        public unsafe void PlayMedia (global::Com.Connectsdk.Core.MediaInfo? p0, bool p1, IMediaPlayerLaunchListener? p2)
        {
            if (id_playMedia_Lcom_connectsdk_core_MediaInfo_ZLcom_connectsdk_service_capability_MediaPlayer_LaunchListener_ == IntPtr.Zero)
                id_playMedia_Lcom_connectsdk_core_MediaInfo_ZLcom_connectsdk_service_capability_MediaPlayer_LaunchListener_ = JNIEnv.GetMethodID (class_ref, "playMedia", "(Lcom/connectsdk/core/MediaInfo;ZLcom/connectsdk/service/capability/MediaPlayer$LaunchListener;)V");
            JValue* __args = stackalloc JValue [3];
            __args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
            __args [1] = new JValue (p1);
            __args [2] = new JValue (p2 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);
            JNIEnv.CallVoidMethod (Handle, id_playMedia_Lcom_connectsdk_core_MediaInfo_ZLcom_connectsdk_service_capability_MediaPlayer_LaunchListener_, __args);
        }

        /// <summary>
        /// Static cache for the five-string playMedia callback.
        /// </summary>
        static Delegate? cb_playMedia_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ZLcom_connectsdk_service_capability_MediaPlayer_LaunchListener_;
        /// <summary>
        /// Nine parameters: env, this, five string handles, the boolean, then the listener handle.
        /// </summary>
        static Delegate GetPlayMedia_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ZLcom_connectsdk_service_capability_MediaPlayer_LaunchListener_Handler ()
        {
            if (cb_playMedia_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ZLcom_connectsdk_service_capability_MediaPlayer_LaunchListener_ == null) {
                cb_playMedia_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ZLcom_connectsdk_service_capability_MediaPlayer_LaunchListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, bool, IntPtr>) n_PlayMedia_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ZLcom_connectsdk_service_capability_MediaPlayer_LaunchListener_);
            }
            return cb_playMedia_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ZLcom_connectsdk_service_capability_MediaPlayer_LaunchListener_;
        }

        /// <summary>
        /// Copies the five Java strings into managed strings, borrows the listener and forwards the
        /// boolean p5 as is. p1, p4 and p6 are asserted non-null.
        /// </summary>
        static void n_PlayMedia_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ZLcom_connectsdk_service_capability_MediaPlayer_LaunchListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2, IntPtr native_p3, IntPtr native_p4, bool p5, IntPtr native_p6)
        {
            IMediaPlayer __this = Java.Lang.Object.GetObject<IMediaPlayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
            string? p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
            string? p2 = JNIEnv.GetString (native_p2, JniHandleOwnership.DoNotTransfer);
            string? p3 = JNIEnv.GetString (native_p3, JniHandleOwnership.DoNotTransfer);
            string? p4 = JNIEnv.GetString (native_p4, JniHandleOwnership.DoNotTransfer);
            IMediaPlayerLaunchListener? p6 = Java.Lang.Object.GetObject<IMediaPlayerLaunchListener>(native_p6, JniHandleOwnership.DoNotTransfer);
            __this.PlayMedia (p0, p1!, p2, p3, p4!, p5, p6!);
        }

        /// <summary>
        /// Per-instance method ID for the five-string playMedia overload.
        /// </summary>
        IntPtr id_playMedia_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ZLcom_connectsdk_service_capability_MediaPlayer_LaunchListener_;
        /// <summary>
        /// Works like the five-string DisplayImage, with a boolean added. Five strings are created
        /// as owned local references, and the listener handle is borrowed.
        /// </summary>
        public unsafe void PlayMedia (string? p0, string? p1, string? p2, string? p3, string? p4, bool p5, IMediaPlayerLaunchListener? p6)
        {
            if (id_playMedia_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ZLcom_connectsdk_service_capability_MediaPlayer_LaunchListener_ == IntPtr.Zero)
                id_playMedia_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ZLcom_connectsdk_service_capability_MediaPlayer_LaunchListener_ = JNIEnv.GetMethodID (class_ref, "playMedia", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;ZLcom/connectsdk/service/capability/MediaPlayer$LaunchListener;)V");
            IntPtr native_p0 = JNIEnv.NewString (p0);
            IntPtr native_p1 = JNIEnv.NewString (p1);
            IntPtr native_p2 = JNIEnv.NewString (p2);
            IntPtr native_p3 = JNIEnv.NewString (p3);
            IntPtr native_p4 = JNIEnv.NewString (p4);
            // Seven slots: indices 0 to 4 hold the strings, 5 the boolean and 6 the listener,
            // matching the "ZL…LaunchListener;" tail of the descriptor.
            JValue* __args = stackalloc JValue [7];
            __args [0] = new JValue (native_p0);
            __args [1] = new JValue (native_p1);
            __args [2] = new JValue (native_p2);
            __args [3] = new JValue (native_p3);
            __args [4] = new JValue (native_p4);
            __args [5] = new JValue (p5);
            __args [6] = new JValue (p6 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p6).Handle);
            JNIEnv.CallVoidMethod (Handle, id_playMedia_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ZLcom_connectsdk_service_capability_MediaPlayer_LaunchListener_, __args);
            // Releases only the five string references this method created; the boolean needs no
            // release, and the listener handle was borrowed.
            JNIEnv.DeleteLocalRef (native_p0);
            JNIEnv.DeleteLocalRef (native_p1);
            JNIEnv.DeleteLocalRef (native_p2);
            JNIEnv.DeleteLocalRef (native_p3);
            JNIEnv.DeleteLocalRef (native_p4);
        }

        /// <summary>
        /// Static cache for the subscribeMediaInfo callback. It is a Func, not an Action, because
        /// the Java method returns a ServiceSubscription.
        /// </summary>
        static Delegate? cb_subscribeMediaInfo_Lcom_connectsdk_service_capability_MediaPlayer_MediaInfoListener_;
        /// <summary>
        /// Func of three IntPtrs returning one: env, this and the listener handle in, the
        /// subscription handle out.
        /// </summary>
        static Delegate GetSubscribeMediaInfo_Lcom_connectsdk_service_capability_MediaPlayer_MediaInfoListener_Handler ()
        {
            if (cb_subscribeMediaInfo_Lcom_connectsdk_service_capability_MediaPlayer_MediaInfoListener_ == null) {
                cb_subscribeMediaInfo_Lcom_connectsdk_service_capability_MediaPlayer_MediaInfoListener_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SubscribeMediaInfo_Lcom_connectsdk_service_capability_MediaPlayer_MediaInfoListener_);
            }
            return cb_subscribeMediaInfo_Lcom_connectsdk_service_capability_MediaPlayer_MediaInfoListener_;
        }

        /// <summary>
        /// Borrows the listener, calls the managed SubscribeMediaInfo and returns its subscription
        /// to Java as a new local handle. Both the listener and the result are asserted non-null.
        /// </summary>
        static IntPtr n_SubscribeMediaInfo_Lcom_connectsdk_service_capability_MediaPlayer_MediaInfoListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            IMediaPlayer __this = Java.Lang.Object.GetObject<IMediaPlayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            IMediaPlayerMediaInfoListener? p0 = Java.Lang.Object.GetObject<IMediaPlayerMediaInfoListener>(native_p0, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle ( __this.SubscribeMediaInfo (p0!)!);
        }

        /// <summary>
        /// Per-instance method ID for subscribeMediaInfo.
        /// </summary>
        IntPtr id_subscribeMediaInfo_Lcom_connectsdk_service_capability_MediaPlayer_MediaInfoListener_;
        /// <summary>
        /// Passes the listener handle, or IntPtr.Zero for null, and wraps the returned
        /// ServiceSubscription reference with TransferLocalRef, so the wrapper takes over the local
        /// reference. The return type is nullable, but the result is asserted non-null.
        /// </summary>
        public unsafe global::Com.Connectsdk.Service.Command.IServiceSubscription? SubscribeMediaInfo (IMediaPlayerMediaInfoListener? p0)
        {
            if (id_subscribeMediaInfo_Lcom_connectsdk_service_capability_MediaPlayer_MediaInfoListener_ == IntPtr.Zero)
                id_subscribeMediaInfo_Lcom_connectsdk_service_capability_MediaPlayer_MediaInfoListener_ = JNIEnv.GetMethodID (class_ref, "subscribeMediaInfo", "(Lcom/connectsdk/service/capability/MediaPlayer$MediaInfoListener;)Lcom/connectsdk/service/command/ServiceSubscription;");
            JValue* __args = stackalloc JValue [1];
            __args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
            return Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.Command.IServiceSubscription>(JNIEnv.CallObjectMethod(Handle, id_subscribeMediaInfo_Lcom_connectsdk_service_capability_MediaPlayer_MediaInfoListener_, __args), JniHandleOwnership.TransferLocalRef)!;
        }

    }
}
