/*
 * Wraps a Java object that implements
 * com/cyrodor/musicnativebindingandroidlib/IInAppMessagingListener so that managed code can call
 * its four methods through JNI. Each managed call looks up and caches the Java method ID on first
 * use, then converts the arguments and invokes the method. The static Get...Handler methods lazily
 * build delegates over the n_ methods. The n_ methods find the managed listener behind a Java
 * object and forward the call with converted arguments. Each instance holds a global reference to
 * its runtime Java class from construction until Dispose.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;

namespace Com.Cyrodor.Musicnativebindingandroidlib;

/// <summary>
/// DoNotGenerateAcw means no Java class is emitted for this wrapper; it only fronts Java objects
/// that already exist.
/// </summary>
[Register ("com/cyrodor/musicnativebindingandroidlib/IInAppMessagingListener", DoNotGenerateAcw=true)]
internal class IInAppMessagingListenerInvoker : Java.Lang.Object, IInAppMessagingListener {
	/// <summary>
	/// A global reference to the wrapped object's runtime class. It is owned by this instance, used
	/// for method lookups and as ThresholdClass, and released in Dispose.
	/// </summary>
	IntPtr class_ref;

	static IntPtr java_class_ref {
		get {
			return _members.JniPeerType.PeerReference.Handle;
		}
	}

	[EditorBrowsable (EditorBrowsableState.Never)]
	[DebuggerBrowsable (DebuggerBrowsableState.Never)]
	public override global::Java.Interop.JniPeerMembers JniPeerMembers {
		get { return _members; }
	}

	[EditorBrowsable (EditorBrowsableState.Never)]
	[DebuggerBrowsable (DebuggerBrowsableState.Never)]
	protected override IntPtr ThresholdClass {
		get { return class_ref; }
	}

	[EditorBrowsable (EditorBrowsableState.Never)]
	[DebuggerBrowsable (DebuggerBrowsableState.Never)]
	protected override global::System.Type ThresholdType {
		get { return _members.ManagedPeerType; }
	}

	public static IInAppMessagingListener? GetObject (IntPtr handle, JniHandleOwnership transfer)
	{
		return global::Java.Lang.Object.GetObject<IInAppMessagingListener> (handle, transfer);
	}

	static IntPtr Validate (IntPtr handle)
	{
		// Checked before the base constructor stores the handle, so an object of the wrong Java
		// type throws InvalidCastException naming its actual class.
		if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
			throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
					JNIEnv.GetClassNameFromInstance (handle), "com.cyrodor.musicnativebindingandroidlib.IInAppMessagingListener"));
		return handle;
	}

	/// <summary>
	/// Resetting class_ref to zero makes repeated Dispose calls harmless for the class reference.
	/// </summary>
	protected override void Dispose (bool disposing)
	{
		if (class_ref != IntPtr.Zero)
			JNIEnv.DeleteGlobalRef (class_ref);
		class_ref = IntPtr.Zero;
		base.Dispose (disposing);
	}

	/// <summary>
	/// The class is fetched as a local reference, promoted to a global reference that outlives this
	/// call, and then the local reference is freed.
	/// </summary>
	public IInAppMessagingListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
	{
		var lref = JNIEnv.GetObjectClass (Handle);
		class_ref = JNIEnv.NewGlobalRef (lref);
		JNIEnv.DeleteLocalRef (lref);
	}

	/// <summary>
	/// Filled once by its getter, after which every caller gets the same delegate instance.
	/// </summary>
	static Delegate? cb_OnHandleUrl_Ljava_lang_String_;
#pragma warning disable 0169
	static Delegate GetOnHandleUrl_Ljava_lang_String_Handler ()
	{
		if (cb_OnHandleUrl_Ljava_lang_String_ is null)
			cb_OnHandleUrl_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnHandleUrl_Ljava_lang_String_);
		return cb_OnHandleUrl_Ljava_lang_String_;
	}

	/// <summary>
	/// Runs when Java calls OnHandleUrl on an object backed by a managed listener. The URL is
	/// copied into a .NET string without taking ownership of the Java reference.
	/// </summary>
	static void n_OnHandleUrl_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
	{
		var __this = global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Musicnativebindingandroidlib.IInAppMessagingListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
		__this.OnHandleUrl (p0);
	}
#pragma warning restore 0169

	IntPtr id_OnHandleUrl_Ljava_lang_String_;
	public unsafe void OnHandleUrl (string? p0)
	{
		// Looked up once per wrapper and reused, because method IDs stay valid while the class is
		// loaded.
		if (id_OnHandleUrl_Ljava_lang_String_ == IntPtr.Zero)
			id_OnHandleUrl_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "OnHandleUrl", "(Ljava/lang/String;)V");
		// The string is created as a local reference and deleted right after the Java call.
		IntPtr native_p0 = JNIEnv.NewString (p0);
		JValue* __args = stackalloc JValue [1];
		__args [0] = new JValue (native_p0);
		JNIEnv.CallVoidMethod  (Handle, id_OnHandleUrl_Ljava_lang_String_, __args);
		JNIEnv.DeleteLocalRef (native_p0);
	}

	static Delegate? cb_OnMessageDismissed_Lcom_cyrodor_musicnativebindingandroidlib_InAppMessageInfo_;
#pragma warning disable 0169
	static Delegate GetOnMessageDismissed_Lcom_cyrodor_musicnativebindingandroidlib_InAppMessageInfo_Handler ()
	{
		if (cb_OnMessageDismissed_Lcom_cyrodor_musicnativebindingandroidlib_InAppMessageInfo_ is null)
			cb_OnMessageDismissed_Lcom_cyrodor_musicnativebindingandroidlib_InAppMessageInfo_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnMessageDismissed_Lcom_cyrodor_musicnativebindingandroidlib_InAppMessageInfo_);
		return cb_OnMessageDismissed_Lcom_cyrodor_musicnativebindingandroidlib_InAppMessageInfo_;
	}

	static void n_OnMessageDismissed_Lcom_cyrodor_musicnativebindingandroidlib_InAppMessageInfo_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
	{
		var __this = global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Musicnativebindingandroidlib.IInAppMessagingListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		// The message info is wrapped as its managed peer, and the Java caller keeps its
		// reference.
		var p0 = global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Musicnativebindingandroidlib.InAppMessageInfo> (native_p0, JniHandleOwnership.DoNotTransfer);
		__this.OnMessageDismissed (p0);
	}
#pragma warning restore 0169

	IntPtr id_OnMessageDismissed_Lcom_cyrodor_musicnativebindingandroidlib_InAppMessageInfo_;
	public unsafe void OnMessageDismissed (global::Com.Cyrodor.Musicnativebindingandroidlib.InAppMessageInfo? p0)
	{
		if (id_OnMessageDismissed_Lcom_cyrodor_musicnativebindingandroidlib_InAppMessageInfo_ == IntPtr.Zero)
			id_OnMessageDismissed_Lcom_cyrodor_musicnativebindingandroidlib_InAppMessageInfo_ = JNIEnv.GetMethodID (class_ref, "OnMessageDismissed", "(Lcom/cyrodor/musicnativebindingandroidlib/InAppMessageInfo;)V");
		JValue* __args = stackalloc JValue [1];
		// The existing wrapper's handle is passed directly, so no local reference is created and
		// none needs deleting, unlike the string and map methods.
		__args [0] = new JValue (p0);
		JNIEnv.CallVoidMethod  (Handle, id_OnMessageDismissed_Lcom_cyrodor_musicnativebindingandroidlib_InAppMessageInfo_, __args);
	}

	static Delegate? cb_OnMessageShowed_Lcom_cyrodor_musicnativebindingandroidlib_InAppMessageInfo_;
#pragma warning disable 0169
	static Delegate GetOnMessageShowed_Lcom_cyrodor_musicnativebindingandroidlib_InAppMessageInfo_Handler ()
	{
		if (cb_OnMessageShowed_Lcom_cyrodor_musicnativebindingandroidlib_InAppMessageInfo_ is null)
			cb_OnMessageShowed_Lcom_cyrodor_musicnativebindingandroidlib_InAppMessageInfo_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnMessageShowed_Lcom_cyrodor_musicnativebindingandroidlib_InAppMessageInfo_);
		return cb_OnMessageShowed_Lcom_cyrodor_musicnativebindingandroidlib_InAppMessageInfo_;
	}

	static void n_OnMessageShowed_Lcom_cyrodor_musicnativebindingandroidlib_InAppMessageInfo_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
	{
		var __this = global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Musicnativebindingandroidlib.IInAppMessagingListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		var p0 = global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Musicnativebindingandroidlib.InAppMessageInfo> (native_p0, JniHandleOwnership.DoNotTransfer);
		__this.OnMessageShowed (p0);
	}
#pragma warning restore 0169

	IntPtr id_OnMessageShowed_Lcom_cyrodor_musicnativebindingandroidlib_InAppMessageInfo_;
	public unsafe void OnMessageShowed (global::Com.Cyrodor.Musicnativebindingandroidlib.InAppMessageInfo? p0)
	{
		if (id_OnMessageShowed_Lcom_cyrodor_musicnativebindingandroidlib_InAppMessageInfo_ == IntPtr.Zero)
			id_OnMessageShowed_Lcom_cyrodor_musicnativebindingandroidlib_InAppMessageInfo_ = JNIEnv.GetMethodID (class_ref, "OnMessageShowed", "(Lcom/cyrodor/musicnativebindingandroidlib/InAppMessageInfo;)V");
		JValue* __args = stackalloc JValue [1];
		__args [0] = new JValue (p0);
		JNIEnv.CallVoidMethod  (Handle, id_OnMessageShowed_Lcom_cyrodor_musicnativebindingandroidlib_InAppMessageInfo_, __args);
	}

	static Delegate? cb_OnShowMessageRequested_Lcom_cyrodor_musicnativebindingandroidlib_InAppMessageInfo_Z;
#pragma warning disable 0169
	static Delegate GetOnShowMessageRequested_Lcom_cyrodor_musicnativebindingandroidlib_InAppMessageInfo_ZHandler ()
	{
		if (cb_OnShowMessageRequested_Lcom_cyrodor_musicnativebindingandroidlib_InAppMessageInfo_Z is null)
			cb_OnShowMessageRequested_Lcom_cyrodor_musicnativebindingandroidlib_InAppMessageInfo_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLZ_V) n_OnShowMessageRequested_Lcom_cyrodor_musicnativebindingandroidlib_InAppMessageInfo_Z);
		return cb_OnShowMessageRequested_Lcom_cyrodor_musicnativebindingandroidlib_InAppMessageInfo_Z;
	}

	static void n_OnShowMessageRequested_Lcom_cyrodor_musicnativebindingandroidlib_InAppMessageInfo_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, bool p1)
	{
		var __this = global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Musicnativebindingandroidlib.IInAppMessagingListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		var p0 = global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Musicnativebindingandroidlib.InAppMessageInfo> (native_p0, JniHandleOwnership.DoNotTransfer);
		__this.OnShowMessageRequested (p0, p1);
	}
#pragma warning restore 0169

	IntPtr id_OnShowMessageRequested_Lcom_cyrodor_musicnativebindingandroidlib_InAppMessageInfo_Z;
	/// <summary>
	/// Sends both arguments in order, the message info handle and then the bool, matching the
	/// (Lcom/...InAppMessageInfo;Z)V signature.
	/// </summary>
	public unsafe void OnShowMessageRequested (global::Com.Cyrodor.Musicnativebindingandroidlib.InAppMessageInfo? p0, bool p1)
	{
		if (id_OnShowMessageRequested_Lcom_cyrodor_musicnativebindingandroidlib_InAppMessageInfo_Z == IntPtr.Zero)
			id_OnShowMessageRequested_Lcom_cyrodor_musicnativebindingandroidlib_InAppMessageInfo_Z = JNIEnv.GetMethodID (class_ref, "OnShowMessageRequested", "(Lcom/cyrodor/musicnativebindingandroidlib/InAppMessageInfo;Z)V");
		JValue* __args = stackalloc JValue [2];
		__args [0] = new JValue (p0);
		__args [1] = new JValue (p1);
		JNIEnv.CallVoidMethod  (Handle, id_OnShowMessageRequested_Lcom_cyrodor_musicnativebindingandroidlib_InAppMessageInfo_Z, __args);
	}

	/// <summary>
	/// The peer member table for the Java interface type. java_class_ref, used in Validate, and
	/// JniPeerMembers both come from it.
	/// </summary>
	static readonly JniPeerMembers _members = new XAPeerMembers ("com/cyrodor/musicnativebindingandroidlib/IInAppMessagingListener", typeof (IInAppMessagingListenerInvoker));
}
