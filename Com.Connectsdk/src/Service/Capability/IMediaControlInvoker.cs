/*
 * Lets managed code drive a Java object that implements
 * com.connectsdk.service.capability.MediaControl through the IMediaControl interface, and lets
 * Java calls reach managed implementations of that interface. Calls in the managed-to-Java
 * direction resolve a JNI method ID against class_ref the first time they run, cache it per
 * instance, pack any arguments into a JValue buffer and invoke the Java method on Handle. Calls in
 * the Java-to-managed direction go through the static n_ methods, which map the Java this and
 * arguments to managed wrappers and forward to the managed implementation; their Get...Handler
 * methods build and cache the delegates that wrap them. The constructor creates class_ref and
 * Dispose releases it, and the static _members entry is shared by every instance.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Connectsdk.Service.Capability
{
    // Metadata.xml XPath interface reference: path="/api/package[@name='com.connectsdk.service.capability']/interface[@name='MediaControl']"
    [Register("com/connectsdk/service/capability/MediaControl", DoNotGenerateAcw=true)]
    internal class IMediaControlInvoker : Java.Lang.Object, IMediaControl
    {
	/// <summary>
	/// Resolves the JNI class of the MediaControl interface itself through _members. Validate tests
	/// handles against this class, while instance calls resolve their methods on class_ref, the
	/// concrete class of the wrapped object.
	/// </summary>
	static IntPtr java_class_ref {
		get { return _members.JniPeerType.PeerReference.Handle; }
	}
	/// <summary>
	/// Global reference to the runtime class of the wrapped Java object. It is created in the
	/// constructor and released in Dispose, and every method-ID lookup below runs against it.
	/// </summary>
	IntPtr class_ref;

	/// <summary>
	/// Hands the shared static _members to the base class, so its JNI bookkeeping is keyed to the
	/// MediaControl class name.
	/// </summary>
	public override global::Java.Interop.JniPeerMembers JniPeerMembers {
		get { return _members; }
	}

	/// <summary>
	/// Reports the concrete class held in class_ref to the base class, not the interface class from
	/// java_class_ref.
	/// </summary>
	protected override IntPtr ThresholdClass {
		get { return class_ref; }
	}

	/// <summary>
	/// The managed peer type recorded in _members, which is IMediaControlInvoker as registered at
	/// the bottom of the class.
	/// </summary>
	protected override global::System.Type ThresholdType {
		get { return _members.ManagedPeerType; }
	}

	/// <summary>
	/// Returns the managed IMediaControl for a raw handle. The transfer value says whether the
	/// caller's reference passes to the wrapper or stays with the caller.
	/// </summary>
	public static IMediaControl? GetObject (IntPtr handle, JniHandleOwnership transfer)
	{
		return Java.Lang.Object.GetObject<IMediaControl> (handle, transfer);
	}

	static IntPtr Validate (IntPtr handle)
	{
		// Runs inside the constructor's base-call argument, so a handle whose Java object is not a
		// MediaControl is rejected before the base class adopts it. The exception message names
		// the object's actual Java class.
		if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
			throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
					JNIEnv.GetClassNameFromInstance (handle), "com.connectsdk.service.capability.MediaControl"));
		// The handle is returned unchanged so the expression can feed the base constructor
		// directly.
		return handle;
	}

	protected override void Dispose (bool disposing)
	{
		// The zero check skips deleting a reference that is already released. Resetting the field
		// to zero afterwards makes a repeated Dispose leave it alone, and base disposal runs only
		// after the class reference is gone.
		if (this.class_ref != IntPtr.Zero)
			JNIEnv.DeleteGlobalRef (this.class_ref);
		this.class_ref = IntPtr.Zero;
		base.Dispose (disposing);
	}

	public IMediaControlInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
	{
		// GetObjectClass yields a local reference that is valid only in the current JNI frame.
		// Promoting it to a global reference lets class_ref outlive the constructor, and the local
		// copy is deleted at once so it does not hold a local-reference slot.
		IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
		this.class_ref = JNIEnv.NewGlobalRef (local_ref);
		JNIEnv.DeleteLocalRef (local_ref);
	}

	/// <summary>
	/// Cached delegate for the Java-to-managed getMediaControl path. It stays null until the
	/// handler below is first requested.
	/// </summary>
	static Delegate? cb_getMediaControl;
#pragma warning disable 0169
	/// <summary>
	/// Creates the wrapped delegate on first use and returns the same one afterwards. The
	/// _JniMarshal_PP_L cast fixes its shape as JNI environment pointer, Java this, and an
	/// object-handle result, which matches n_GetMediaControl.
	/// </summary>
	static Delegate GetGetMediaControlHandler ()
	{
		if (cb_getMediaControl == null)
			cb_getMediaControl = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetMediaControl);
		return cb_getMediaControl;
	}

#pragma warning restore 0169

	/// <summary>
	/// Maps native__this to its managed IMediaControl with DoNotTransfer, because that reference
	/// belongs to the Java caller. It then reads MediaControl and turns the managed result into a
	/// new local JNI handle for Java to receive.
	/// </summary>
	static IntPtr n_GetMediaControl (IntPtr jnienv, IntPtr native__this)
	{
		return JNIEnv.ToLocalJniHandle (Java.Lang.Object.GetObject<Com.Connectsdk.Service.Capability.IMediaControl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.MediaControl);
	}

	/// <summary>
	/// Per-instance cache of the getMediaControl method ID; zero means it has not been looked up
	/// yet.
	/// </summary>
	IntPtr id_getMediaControl;
	public unsafe global::Com.Connectsdk.Service.Capability.IMediaControl? MediaControl {
		get {
			// The first read resolves getMediaControl with a no-argument signature that returns a
			// MediaControl object, and later reads reuse the cached ID.
			if (id_getMediaControl == IntPtr.Zero)
				id_getMediaControl = JNIEnv.GetMethodID (class_ref, "getMediaControl", "()Lcom/connectsdk/service/capability/MediaControl;");
			// TransferLocalRef gives the local reference returned by CallObjectMethod to the
			// wrapper, which then owns it instead of leaving it in the JNI frame.
			return global::Java.Lang.Object.GetObject<Com.Connectsdk.Service.Capability.IMediaControl> (JNIEnv.CallObjectMethod (Handle, id_getMediaControl), JniHandleOwnership.TransferLocalRef);
		}
	}

	/// <summary>
	/// Cached delegate for the Java-to-managed getMediaControlCapabilityLevel path, built lazily
	/// like the one above.
	/// </summary>
	static Delegate? cb_getMediaControlCapabilityLevel;
#pragma warning disable 0169
	/// <summary>
	/// Same lazy pattern and the same PP_L shape as GetGetMediaControlHandler, because this Java
	/// method also takes no arguments and returns an object.
	/// </summary>
	static Delegate GetGetMediaControlCapabilityLevelHandler ()
	{
		if (cb_getMediaControlCapabilityLevel == null)
			cb_getMediaControlCapabilityLevel = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetMediaControlCapabilityLevel);
		return cb_getMediaControlCapabilityLevel;
	}

#pragma warning restore 0169

	/// <summary>
	/// Forwards a Java call to the managed MediaControlCapabilityLevel and returns the resulting
	/// enum object as a local JNI handle.
	/// </summary>
	static IntPtr n_GetMediaControlCapabilityLevel (IntPtr jnienv, IntPtr native__this)
	{
		return JNIEnv.ToLocalJniHandle (Java.Lang.Object.GetObject<Com.Connectsdk.Service.Capability.IMediaControl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.MediaControlCapabilityLevel);
	}

	/// <summary>
	/// Per-instance cache of the getMediaControlCapabilityLevel method ID.
	/// </summary>
	IntPtr id_getMediaControlCapabilityLevel;
	public unsafe global::Com.Connectsdk.Service.Capability.CapabilityMethodsCapabilityPriorityLevel? MediaControlCapabilityLevel {
		get {
			// In the descriptor, CapabilityMethods$CapabilityPriorityLevel is the nested Java
			// type, which the binding names CapabilityMethodsCapabilityPriorityLevel.
			if (id_getMediaControlCapabilityLevel == IntPtr.Zero)
				id_getMediaControlCapabilityLevel = JNIEnv.GetMethodID (class_ref, "getMediaControlCapabilityLevel", "()Lcom/connectsdk/service/capability/CapabilityMethods$CapabilityPriorityLevel;");
			// The returned Java enum object is wrapped with TransferLocalRef, so the wrapper takes
			// over the local reference.
			return global::Java.Lang.Object.GetObject<Com.Connectsdk.Service.Capability.CapabilityMethodsCapabilityPriorityLevel> (JNIEnv.CallObjectMethod (Handle, id_getMediaControlCapabilityLevel), JniHandleOwnership.TransferLocalRef);
		}
	}

	/// <summary>
	/// Cached delegate for Java calls to fastForward. The long field names encode the Java
	/// parameter types so that overloads cannot collide.
	/// </summary>
	static Delegate? cb_fastForward_Lcom_connectsdk_service_capability_listeners_ResponseListener_;
#pragma warning disable 0169
	/// <summary>
	/// The _JniMarshal_PPL_V shape is environment, this, one object argument and a void return,
	/// which matches n_FastForward with its (IntPtr, IntPtr, IntPtr) parameters.
	/// </summary>
	static Delegate GetFastForward_Lcom_connectsdk_service_capability_listeners_ResponseListener_Handler ()
	{
		if (cb_fastForward_Lcom_connectsdk_service_capability_listeners_ResponseListener_ == null)
			cb_fastForward_Lcom_connectsdk_service_capability_listeners_ResponseListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_FastForward_Lcom_connectsdk_service_capability_listeners_ResponseListener_);
		return cb_fastForward_Lcom_connectsdk_service_capability_listeners_ResponseListener_;
	}

	static void n_FastForward_Lcom_connectsdk_service_capability_listeners_ResponseListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
	{
		// The null-forgiving operator asserts that the Java this always has a managed peer here.
		Com.Connectsdk.Service.Capability.IMediaControl __this = global::Java.Lang.Object.GetObject<Com.Connectsdk.Service.Capability.IMediaControl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		// The listener argument is wrapped with DoNotTransfer because the Java caller still owns
		// that reference.
		Com.Connectsdk.Service.Capability.Listeners.IResponseListener? p0 = global::Java.Lang.Object.GetObject<Com.Connectsdk.Service.Capability.Listeners.IResponseListener> (native_p0, JniHandleOwnership.DoNotTransfer);
		__this.FastForward (p0);
	}
#pragma warning restore 0169

	/// <summary>
	/// Per-instance cache of the fastForward method ID.
	/// </summary>
	IntPtr id_fastForward_Lcom_connectsdk_service_capability_listeners_ResponseListener_;
	public unsafe void FastForward (global::Com.Connectsdk.Service.Capability.Listeners.IResponseListener? p0)
	{
		if (id_fastForward_Lcom_connectsdk_service_capability_listeners_ResponseListener_ == IntPtr.Zero)
			id_fastForward_Lcom_connectsdk_service_capability_listeners_ResponseListener_ = JNIEnv.GetMethodID (class_ref, "fastForward", "(Lcom/connectsdk/service/capability/listeners/ResponseListener;)V");
		// A one-slot argument buffer on the stack. It lives only until this method returns, which
		// covers the call below because that call completes before returning.
		JValue* __args = stackalloc JValue [1];
		__args [0] = new JValue (p0);
		// CallVoidMethod dispatches on Handle using the ID that was resolved against the concrete
		// class.
		JNIEnv.CallVoidMethod (Handle, id_fastForward_Lcom_connectsdk_service_capability_listeners_ResponseListener_, __args);
	}

	/// <summary>
	/// Cached delegate for Java calls to getMediaData, which takes the nested
	/// MediaControl$MediaDataListener type.
	/// </summary>
	static Delegate? cb_getMediaData_Lcom_connectsdk_service_capability_MediaControl_MediaDataListener_;
#pragma warning disable 0169
	static Delegate GetGetMediaData_Lcom_connectsdk_service_capability_MediaControl_MediaDataListener_Handler ()
	{
		if (cb_getMediaData_Lcom_connectsdk_service_capability_MediaControl_MediaDataListener_ == null)
			cb_getMediaData_Lcom_connectsdk_service_capability_MediaControl_MediaDataListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_GetMediaData_Lcom_connectsdk_service_capability_MediaControl_MediaDataListener_);
		return cb_getMediaData_Lcom_connectsdk_service_capability_MediaControl_MediaDataListener_;
	}

	/// <summary>
	/// Wraps the Java MediaDataListener as IMediaControlMediaDataListener and forwards it to the
	/// managed GetMediaData.
	/// </summary>
	static void n_GetMediaData_Lcom_connectsdk_service_capability_MediaControl_MediaDataListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
	{
		Com.Connectsdk.Service.Capability.IMediaControl __this = global::Java.Lang.Object.GetObject<Com.Connectsdk.Service.Capability.IMediaControl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		Com.Connectsdk.Service.Capability.IMediaControlMediaDataListener? p0 = global::Java.Lang.Object.GetObject<Com.Connectsdk.Service.Capability.IMediaControlMediaDataListener> (native_p0, JniHandleOwnership.DoNotTransfer);
		__this.GetMediaData (p0);
	}
#pragma warning restore 0169

	/// <summary>
	/// Per-instance cache of the getMediaData method ID.
	/// </summary>
	IntPtr id_getMediaData_Lcom_connectsdk_service_capability_MediaControl_MediaDataListener_;
	/// <summary>
	/// Passes the listener to Java getMediaData. Nothing is returned here, so any result can only
	/// come back through the listener object.
	/// </summary>
	public unsafe void GetMediaData (global::Com.Connectsdk.Service.Capability.IMediaControlMediaDataListener? p0)
	{
		if (id_getMediaData_Lcom_connectsdk_service_capability_MediaControl_MediaDataListener_ == IntPtr.Zero)
			id_getMediaData_Lcom_connectsdk_service_capability_MediaControl_MediaDataListener_ = JNIEnv.GetMethodID (class_ref, "getMediaData", "(Lcom/connectsdk/service/capability/MediaControl$MediaDataListener;)V");
		JValue* __args = stackalloc JValue [1];
		__args [0] = new JValue (p0);
		JNIEnv.CallVoidMethod (Handle, id_getMediaData_Lcom_connectsdk_service_capability_MediaControl_MediaDataListener_, __args);
	}

	/// <summary>
	/// Cached delegate for Java calls to getPlayState.
	/// </summary>
	static Delegate? cb_getPlayState_Lcom_connectsdk_service_capability_MediaControl_PlayStateListener_;
#pragma warning disable 0169
	static Delegate GetGetPlayState_Lcom_connectsdk_service_capability_MediaControl_PlayStateListener_Handler ()
	{
		if (cb_getPlayState_Lcom_connectsdk_service_capability_MediaControl_PlayStateListener_ == null)
			cb_getPlayState_Lcom_connectsdk_service_capability_MediaControl_PlayStateListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_GetPlayState_Lcom_connectsdk_service_capability_MediaControl_PlayStateListener_);
		return cb_getPlayState_Lcom_connectsdk_service_capability_MediaControl_PlayStateListener_;
	}

	/// <summary>
	/// Forwards to the managed GetPlayState, with the PlayStateListener argument wrapped without
	/// taking ownership.
	/// </summary>
	static void n_GetPlayState_Lcom_connectsdk_service_capability_MediaControl_PlayStateListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
	{
		Com.Connectsdk.Service.Capability.IMediaControl __this = global::Java.Lang.Object.GetObject<Com.Connectsdk.Service.Capability.IMediaControl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		Com.Connectsdk.Service.Capability.IMediaControlPlayStateListener? p0 = global::Java.Lang.Object.GetObject<Com.Connectsdk.Service.Capability.IMediaControlPlayStateListener> (native_p0, JniHandleOwnership.DoNotTransfer);
		__this.GetPlayState (p0);
	}
#pragma warning restore 0169

	IntPtr id_getPlayState_Lcom_connectsdk_service_capability_MediaControl_PlayStateListener_;
	/// <summary>
	/// Calls Java getPlayState with the listener. The same PlayStateListener type is what
	/// SubscribePlayState accepts further down.
	/// </summary>
	public unsafe void GetPlayState (global::Com.Connectsdk.Service.Capability.IMediaControlPlayStateListener? p0)
	{
		if (id_getPlayState_Lcom_connectsdk_service_capability_MediaControl_PlayStateListener_ == IntPtr.Zero)
			id_getPlayState_Lcom_connectsdk_service_capability_MediaControl_PlayStateListener_ = JNIEnv.GetMethodID (class_ref, "getPlayState", "(Lcom/connectsdk/service/capability/MediaControl$PlayStateListener;)V");
		JValue* __args = stackalloc JValue [1];
		__args [0] = new JValue (p0);
		JNIEnv.CallVoidMethod (Handle, id_getPlayState_Lcom_connectsdk_service_capability_MediaControl_PlayStateListener_, __args);
	}

	/// <summary>
	/// Cached delegate for Java calls to next, built with the same PPL_V shape as fastForward.
	/// </summary>
	static Delegate? cb_next_Lcom_connectsdk_service_capability_listeners_ResponseListener_;
#pragma warning disable 0169
	static Delegate GetNext_Lcom_connectsdk_service_capability_listeners_ResponseListener_Handler ()
	{
		if (cb_next_Lcom_connectsdk_service_capability_listeners_ResponseListener_ == null)
			cb_next_Lcom_connectsdk_service_capability_listeners_ResponseListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_Next_Lcom_connectsdk_service_capability_listeners_ResponseListener_);
		return cb_next_Lcom_connectsdk_service_capability_listeners_ResponseListener_;
	}

	/// <summary>
	/// Forwards a Java next call, with its ResponseListener argument, to the managed Next.
	/// </summary>
	static void n_Next_Lcom_connectsdk_service_capability_listeners_ResponseListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
	{
		Com.Connectsdk.Service.Capability.IMediaControl __this = global::Java.Lang.Object.GetObject<Com.Connectsdk.Service.Capability.IMediaControl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		Com.Connectsdk.Service.Capability.Listeners.IResponseListener? p0 = global::Java.Lang.Object.GetObject<Com.Connectsdk.Service.Capability.Listeners.IResponseListener> (native_p0, JniHandleOwnership.DoNotTransfer);
		__this.Next (p0);
	}
#pragma warning restore 0169

	IntPtr id_next_Lcom_connectsdk_service_capability_listeners_ResponseListener_;
	/// <summary>
	/// Resolves next on first use and then calls it with the single listener argument.
	/// </summary>
	public unsafe void Next (global::Com.Connectsdk.Service.Capability.Listeners.IResponseListener? p0)
	{
		if (id_next_Lcom_connectsdk_service_capability_listeners_ResponseListener_ == IntPtr.Zero)
			id_next_Lcom_connectsdk_service_capability_listeners_ResponseListener_ = JNIEnv.GetMethodID (class_ref, "next", "(Lcom/connectsdk/service/capability/listeners/ResponseListener;)V");
		JValue* __args = stackalloc JValue [1];
		__args [0] = new JValue (p0);
		JNIEnv.CallVoidMethod (Handle, id_next_Lcom_connectsdk_service_capability_listeners_ResponseListener_, __args);
	}

	/// <summary>
	/// Cached delegate for Java calls to pause.
	/// </summary>
	static Delegate? cb_pause_Lcom_connectsdk_service_capability_listeners_ResponseListener_;
#pragma warning disable 0169
	static Delegate GetPause_Lcom_connectsdk_service_capability_listeners_ResponseListener_Handler ()
	{
		if (cb_pause_Lcom_connectsdk_service_capability_listeners_ResponseListener_ == null)
			cb_pause_Lcom_connectsdk_service_capability_listeners_ResponseListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_Pause_Lcom_connectsdk_service_capability_listeners_ResponseListener_);
		return cb_pause_Lcom_connectsdk_service_capability_listeners_ResponseListener_;
	}

	/// <summary>
	/// Forwards a Java pause call to the managed Pause.
	/// </summary>
	static void n_Pause_Lcom_connectsdk_service_capability_listeners_ResponseListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
	{
		Com.Connectsdk.Service.Capability.IMediaControl __this = global::Java.Lang.Object.GetObject<Com.Connectsdk.Service.Capability.IMediaControl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		Com.Connectsdk.Service.Capability.Listeners.IResponseListener? p0 = global::Java.Lang.Object.GetObject<Com.Connectsdk.Service.Capability.Listeners.IResponseListener> (native_p0, JniHandleOwnership.DoNotTransfer);
		__this.Pause (p0);
	}
#pragma warning restore 0169

	IntPtr id_pause_Lcom_connectsdk_service_capability_listeners_ResponseListener_;
	/// <summary>
	/// Same pattern as Play: a lazy method-ID lookup, then one listener passed through a stack
	/// buffer.
	/// </summary>
	public unsafe void Pause (global::Com.Connectsdk.Service.Capability.Listeners.IResponseListener? p0)
	{
		if (id_pause_Lcom_connectsdk_service_capability_listeners_ResponseListener_ == IntPtr.Zero)
			id_pause_Lcom_connectsdk_service_capability_listeners_ResponseListener_ = JNIEnv.GetMethodID (class_ref, "pause", "(Lcom/connectsdk/service/capability/listeners/ResponseListener;)V");
		JValue* __args = stackalloc JValue [1];
		__args [0] = new JValue (p0);
		JNIEnv.CallVoidMethod (Handle, id_pause_Lcom_connectsdk_service_capability_listeners_ResponseListener_, __args);
	}

	/// <summary>
	/// Cached delegate for Java calls to play.
	/// </summary>
	static Delegate? cb_play_Lcom_connectsdk_service_capability_listeners_ResponseListener_;
#pragma warning disable 0169
	static Delegate GetPlay_Lcom_connectsdk_service_capability_listeners_ResponseListener_Handler ()
	{
		if (cb_play_Lcom_connectsdk_service_capability_listeners_ResponseListener_ == null)
			cb_play_Lcom_connectsdk_service_capability_listeners_ResponseListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_Play_Lcom_connectsdk_service_capability_listeners_ResponseListener_);
		return cb_play_Lcom_connectsdk_service_capability_listeners_ResponseListener_;
	}

	/// <summary>
	/// Forwards a Java play call to the managed Play.
	/// </summary>
	static void n_Play_Lcom_connectsdk_service_capability_listeners_ResponseListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
	{
		Com.Connectsdk.Service.Capability.IMediaControl __this = global::Java.Lang.Object.GetObject<Com.Connectsdk.Service.Capability.IMediaControl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		Com.Connectsdk.Service.Capability.Listeners.IResponseListener? p0 = global::Java.Lang.Object.GetObject<Com.Connectsdk.Service.Capability.Listeners.IResponseListener> (native_p0, JniHandleOwnership.DoNotTransfer);
		__this.Play (p0);
	}
#pragma warning restore 0169

	IntPtr id_play_Lcom_connectsdk_service_capability_listeners_ResponseListener_;
	/// <summary>
	/// Resolves play against class_ref on the first call, and later calls skip the lookup.
	/// </summary>
	public unsafe void Play (global::Com.Connectsdk.Service.Capability.Listeners.IResponseListener? p0)
	{
		if (id_play_Lcom_connectsdk_service_capability_listeners_ResponseListener_ == IntPtr.Zero)
			id_play_Lcom_connectsdk_service_capability_listeners_ResponseListener_ = JNIEnv.GetMethodID (class_ref, "play", "(Lcom/connectsdk/service/capability/listeners/ResponseListener;)V");
		JValue* __args = stackalloc JValue [1];
		__args [0] = new JValue (p0);
		JNIEnv.CallVoidMethod (Handle, id_play_Lcom_connectsdk_service_capability_listeners_ResponseListener_, __args);
	}

	/// <summary>
	/// Cached delegate for Java calls to previous.
	/// </summary>
	static Delegate? cb_previous_Lcom_connectsdk_service_capability_listeners_ResponseListener_;
#pragma warning disable 0169
	static Delegate GetPrevious_Lcom_connectsdk_service_capability_listeners_ResponseListener_Handler ()
	{
		if (cb_previous_Lcom_connectsdk_service_capability_listeners_ResponseListener_ == null)
			cb_previous_Lcom_connectsdk_service_capability_listeners_ResponseListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_Previous_Lcom_connectsdk_service_capability_listeners_ResponseListener_);
		return cb_previous_Lcom_connectsdk_service_capability_listeners_ResponseListener_;
	}

	/// <summary>
	/// Forwards a Java previous call to the managed Previous.
	/// </summary>
	static void n_Previous_Lcom_connectsdk_service_capability_listeners_ResponseListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
	{
		Com.Connectsdk.Service.Capability.IMediaControl __this = global::Java.Lang.Object.GetObject<Com.Connectsdk.Service.Capability.IMediaControl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		Com.Connectsdk.Service.Capability.Listeners.IResponseListener? p0 = global::Java.Lang.Object.GetObject<Com.Connectsdk.Service.Capability.Listeners.IResponseListener> (native_p0, JniHandleOwnership.DoNotTransfer);
		__this.Previous (p0);
	}
#pragma warning restore 0169

	IntPtr id_previous_Lcom_connectsdk_service_capability_listeners_ResponseListener_;
	/// <summary>
	/// Calls Java previous with the listener through a one-slot JValue buffer.
	/// </summary>
	public unsafe void Previous (global::Com.Connectsdk.Service.Capability.Listeners.IResponseListener? p0)
	{
		if (id_previous_Lcom_connectsdk_service_capability_listeners_ResponseListener_ == IntPtr.Zero)
			id_previous_Lcom_connectsdk_service_capability_listeners_ResponseListener_ = JNIEnv.GetMethodID (class_ref, "previous", "(Lcom/connectsdk/service/capability/listeners/ResponseListener;)V");
		JValue* __args = stackalloc JValue [1];
		__args [0] = new JValue (p0);
		JNIEnv.CallVoidMethod (Handle, id_previous_Lcom_connectsdk_service_capability_listeners_ResponseListener_, __args);
	}

	/// <summary>
	/// Cached delegate for Java calls to rewind.
	/// </summary>
	static Delegate? cb_rewind_Lcom_connectsdk_service_capability_listeners_ResponseListener_;
#pragma warning disable 0169
	static Delegate GetRewind_Lcom_connectsdk_service_capability_listeners_ResponseListener_Handler ()
	{
		if (cb_rewind_Lcom_connectsdk_service_capability_listeners_ResponseListener_ == null)
			cb_rewind_Lcom_connectsdk_service_capability_listeners_ResponseListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_Rewind_Lcom_connectsdk_service_capability_listeners_ResponseListener_);
		return cb_rewind_Lcom_connectsdk_service_capability_listeners_ResponseListener_;
	}

	/// <summary>
	/// Forwards a Java rewind call to the managed Rewind.
	/// </summary>
	static void n_Rewind_Lcom_connectsdk_service_capability_listeners_ResponseListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
	{
		Com.Connectsdk.Service.Capability.IMediaControl __this = global::Java.Lang.Object.GetObject<Com.Connectsdk.Service.Capability.IMediaControl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		Com.Connectsdk.Service.Capability.Listeners.IResponseListener? p0 = global::Java.Lang.Object.GetObject<Com.Connectsdk.Service.Capability.Listeners.IResponseListener> (native_p0, JniHandleOwnership.DoNotTransfer);
		__this.Rewind (p0);
	}
#pragma warning restore 0169

	IntPtr id_rewind_Lcom_connectsdk_service_capability_listeners_ResponseListener_;
	/// <summary>
	/// Calls Java rewind; the method-ID cache is per instance, so each invoker does its own first
	/// lookup.
	/// </summary>
	public unsafe void Rewind (global::Com.Connectsdk.Service.Capability.Listeners.IResponseListener? p0)
	{
		if (id_rewind_Lcom_connectsdk_service_capability_listeners_ResponseListener_ == IntPtr.Zero)
			id_rewind_Lcom_connectsdk_service_capability_listeners_ResponseListener_ = JNIEnv.GetMethodID (class_ref, "rewind", "(Lcom/connectsdk/service/capability/listeners/ResponseListener;)V");
		JValue* __args = stackalloc JValue [1];
		__args [0] = new JValue (p0);
		JNIEnv.CallVoidMethod (Handle, id_rewind_Lcom_connectsdk_service_capability_listeners_ResponseListener_, __args);
	}

	/// <summary>
	/// Cached delegate for Java calls to seek. The J in its name is the JNI code for a Java long,
	/// the first parameter.
	/// </summary>
	static Delegate? cb_seek_JLcom_connectsdk_service_capability_listeners_ResponseListener_;
#pragma warning disable 0169
	/// <summary>
	/// _JniMarshal_PPJL_V adds a long before the object argument, matching n_Seek's (IntPtr,
	/// IntPtr, long, IntPtr) parameters.
	/// </summary>
	static Delegate GetSeek_JLcom_connectsdk_service_capability_listeners_ResponseListener_Handler ()
	{
		if (cb_seek_JLcom_connectsdk_service_capability_listeners_ResponseListener_ == null)
			cb_seek_JLcom_connectsdk_service_capability_listeners_ResponseListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPJL_V) n_Seek_JLcom_connectsdk_service_capability_listeners_ResponseListener_);
		return cb_seek_JLcom_connectsdk_service_capability_listeners_ResponseListener_;
	}

	/// <summary>
	/// The long arrives as a plain value, so only the listener handle needs wrapping before it is
	/// forwarded to the managed Seek.
	/// </summary>
	static void n_Seek_JLcom_connectsdk_service_capability_listeners_ResponseListener_ (IntPtr jnienv, IntPtr native__this, long p0, IntPtr native_p1)
	{
		Com.Connectsdk.Service.Capability.IMediaControl __this = global::Java.Lang.Object.GetObject<Com.Connectsdk.Service.Capability.IMediaControl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		Com.Connectsdk.Service.Capability.Listeners.IResponseListener? p1 = global::Java.Lang.Object.GetObject<Com.Connectsdk.Service.Capability.Listeners.IResponseListener> (native_p1, JniHandleOwnership.DoNotTransfer);
		__this.Seek (p0, p1);
	}
#pragma warning restore 0169

	/// <summary>
	/// Per-instance cache of the seek method ID.
	/// </summary>
	IntPtr id_seek_JLcom_connectsdk_service_capability_listeners_ResponseListener_;
	public unsafe void Seek (long p0, global::Com.Connectsdk.Service.Capability.Listeners.IResponseListener? p1)
	{
		if (id_seek_JLcom_connectsdk_service_capability_listeners_ResponseListener_ == IntPtr.Zero)
			id_seek_JLcom_connectsdk_service_capability_listeners_ResponseListener_ = JNIEnv.GetMethodID (class_ref, "seek", "(JLcom/connectsdk/service/capability/listeners/ResponseListener;)V");
		// Two slots, in Java parameter order: the long, then the listener. For example,
		// Seek(30000, listener) puts 30000 in slot 0 as a jlong and the listener reference in slot
		// 1.
		JValue* __args = stackalloc JValue [2];
		__args [0] = new JValue (p0);
		__args [1] = new JValue (p1);
		// The descriptor "(JLcom/...ResponseListener;)V" must match this slot order, or the lookup
		// or the call will not line up with the Java method.
		JNIEnv.CallVoidMethod (Handle, id_seek_JLcom_connectsdk_service_capability_listeners_ResponseListener_, __args);
	}

	/// <summary>
	/// Cached delegate for Java calls to stop.
	/// </summary>
	static Delegate? cb_stop_Lcom_connectsdk_service_capability_listeners_ResponseListener_;
#pragma warning disable 0169
	static Delegate GetStop_Lcom_connectsdk_service_capability_listeners_ResponseListener_Handler ()
	{
		if (cb_stop_Lcom_connectsdk_service_capability_listeners_ResponseListener_ == null)
			cb_stop_Lcom_connectsdk_service_capability_listeners_ResponseListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_Stop_Lcom_connectsdk_service_capability_listeners_ResponseListener_);
		return cb_stop_Lcom_connectsdk_service_capability_listeners_ResponseListener_;
	}

	/// <summary>
	/// Forwards a Java stop call to the managed Stop.
	/// </summary>
	static void n_Stop_Lcom_connectsdk_service_capability_listeners_ResponseListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
	{
		Com.Connectsdk.Service.Capability.IMediaControl __this = global::Java.Lang.Object.GetObject<Com.Connectsdk.Service.Capability.IMediaControl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		Com.Connectsdk.Service.Capability.Listeners.IResponseListener? p0 = global::Java.Lang.Object.GetObject<Com.Connectsdk.Service.Capability.Listeners.IResponseListener> (native_p0, JniHandleOwnership.DoNotTransfer);
		__this.Stop (p0);
	}
#pragma warning restore 0169

	IntPtr id_stop_Lcom_connectsdk_service_capability_listeners_ResponseListener_;
	/// <summary>
	/// Calls Java stop with the listener, following the same lookup-and-buffer pattern as the other
	/// commands.
	/// </summary>
	public unsafe void Stop (global::Com.Connectsdk.Service.Capability.Listeners.IResponseListener? p0)
	{
		if (id_stop_Lcom_connectsdk_service_capability_listeners_ResponseListener_ == IntPtr.Zero)
			id_stop_Lcom_connectsdk_service_capability_listeners_ResponseListener_ = JNIEnv.GetMethodID (class_ref, "stop", "(Lcom/connectsdk/service/capability/listeners/ResponseListener;)V");
		JValue* __args = stackalloc JValue [1];
		__args [0] = new JValue (p0);
		JNIEnv.CallVoidMethod (Handle, id_stop_Lcom_connectsdk_service_capability_listeners_ResponseListener_, __args);
	}

	/// <summary>
	/// Cached delegate for Java calls to subscribePlayState. Its PPL_L shape takes one object and
	/// returns an object handle.
	/// </summary>
	static Delegate? cb_subscribePlayState_Lcom_connectsdk_service_capability_MediaControl_PlayStateListener_;
#pragma warning disable 0169
	static Delegate GetSubscribePlayState_Lcom_connectsdk_service_capability_MediaControl_PlayStateListener_Handler ()
	{
		if (cb_subscribePlayState_Lcom_connectsdk_service_capability_MediaControl_PlayStateListener_ == null)
			cb_subscribePlayState_Lcom_connectsdk_service_capability_MediaControl_PlayStateListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_SubscribePlayState_Lcom_connectsdk_service_capability_MediaControl_PlayStateListener_);
		return cb_subscribePlayState_Lcom_connectsdk_service_capability_MediaControl_PlayStateListener_;
	}

	/// <summary>
	/// Unlike the void commands, this callback returns the managed IServiceSubscription to Java as
	/// a new local JNI handle.
	/// </summary>
	static IntPtr n_SubscribePlayState_Lcom_connectsdk_service_capability_MediaControl_PlayStateListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
	{
		Com.Connectsdk.Service.Capability.IMediaControl __this = global::Java.Lang.Object.GetObject<Com.Connectsdk.Service.Capability.IMediaControl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		Com.Connectsdk.Service.Capability.IMediaControlPlayStateListener? p0 = global::Java.Lang.Object.GetObject<Com.Connectsdk.Service.Capability.IMediaControlPlayStateListener> (native_p0, JniHandleOwnership.DoNotTransfer);
		return JNIEnv.ToLocalJniHandle (__this.SubscribePlayState (p0));
	}
#pragma warning restore 0169

	/// <summary>
	/// Per-instance cache of the subscribePlayState method ID.
	/// </summary>
	IntPtr id_subscribePlayState_Lcom_connectsdk_service_capability_MediaControl_PlayStateListener_;
	public unsafe global::Com.Connectsdk.Service.Command.IServiceSubscription? SubscribePlayState (global::Com.Connectsdk.Service.Capability.IMediaControlPlayStateListener? p0)
	{
		if (id_subscribePlayState_Lcom_connectsdk_service_capability_MediaControl_PlayStateListener_ == IntPtr.Zero)
			id_subscribePlayState_Lcom_connectsdk_service_capability_MediaControl_PlayStateListener_ = JNIEnv.GetMethodID (class_ref, "subscribePlayState", "(Lcom/connectsdk/service/capability/MediaControl$PlayStateListener;)Lcom/connectsdk/service/command/ServiceSubscription;");
		JValue* __args = stackalloc JValue [1];
		__args [0] = new JValue (p0);
		// The returned ServiceSubscription is wrapped with TransferLocalRef, so the wrapper takes
		// over the local reference that CallObjectMethod produced.
		return global::Java.Lang.Object.GetObject<Com.Connectsdk.Service.Command.IServiceSubscription> (JNIEnv.CallObjectMethod (Handle, id_subscribePlayState_Lcom_connectsdk_service_capability_MediaControl_PlayStateListener_, __args), JniHandleOwnership.TransferLocalRef);
	}

	/// <summary>
	/// The shared peer-member table, keyed by the JNI name of MediaControl and this invoker type.
	/// java_class_ref, JniPeerMembers and ThresholdType all read from it.
	/// </summary>
	static readonly JniPeerMembers _members = new XAPeerMembers ("com/connectsdk/service/capability/MediaControl", typeof (IMediaControlInvoker));
    }
}
