/*
 * Lets managed code drive a Java object that implements
 * com/connectsdk/service/capability/KeyControl through JNI, and lets Java calls reach a managed
 * IKeyControl. In the outbound direction, each public member looks up its Java method ID once
 * against class_ref, packs any arguments into a stack-allocated JValue array, and calls through
 * JNIEnv on Handle. In the inbound direction, each static n_ method maps the Java receiver and
 * arguments to managed peers without taking ownership, then calls the matching interface member.
 * The Get...Handler methods create and cache the delegates for those n_ methods. The constructor
 * must validate the handle before the base class stores it, and must fill class_ref before any
 * method ID lookup; Dispose releases class_ref.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Connectsdk.Service.Capability {
	/// <summary>
	/// Binds this class to the Java type name com/connectsdk/service/capability/KeyControl.
	/// DoNotGenerateAcw=true means no Java callable wrapper class is produced for it, because the
	/// Java side already exists.
	/// </summary>
	[global::Android.Runtime.RegisterAttribute ("com/connectsdk/service/capability/KeyControl", DoNotGenerateAcw=true)]
	internal class IKeyControlInvoker : global::Java.Lang.Object, global::Com.Connectsdk.Service.Capability.IKeyControl {
		/// <summary>
		/// Shared, static peer-member cache keyed by the Java interface name. It supplies
		/// JniPeerMembers, ThresholdType and the interface class reference that Validate uses, so
		/// one instance serves every wrapper of this type.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/connectsdk/service/capability/KeyControl", typeof (IKeyControlInvoker));

		/// <summary>
		/// Reference to the KeyControl interface class itself, not the instance's concrete class.
		/// Validate uses it only for the instance-of check.
		/// </summary>
		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never), global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never), global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			// Returns the per-instance runtime class rather than the interface class, so the base
			// class resolves calls against the object's real Java class.
			get { return class_ref; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never), global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Returns the managed peer already registered for this handle, or creates one. transfer
		/// tells whether the caller's JNI reference now belongs to the returned wrapper.
		/// </summary>
		public static global::Com.Connectsdk.Service.Capability.IKeyControl GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.Capability.IKeyControl> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// Runs as the base-constructor argument, so a handle of the wrong type throws before
			// the wrapper takes ownership of it. For example, a handle to a java.lang.String fails
			// with "Unable to convert instance of type 'java.lang.String' to type
			// 'com.connectsdk.service.capability.KeyControl'."
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.connectsdk.service.capability.KeyControl"));
			return handle;
		}

		/// <summary>
		/// Global reference to the wrapped object's concrete class, owned by this instance. It is
		/// created in the constructor, used for every GetMethodID lookup, and released in Dispose.
		/// </summary>
		IntPtr class_ref;

		protected override void Dispose (bool disposing)
		{
			// The zero check and the reset after it make Dispose repeatable: a second call sees
			// zero and skips DeleteGlobalRef, so the same global reference is never deleted twice.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			// The class reference is freed before the base disposal releases the object handle
			// itself.
			base.Dispose (disposing);
		}

		
		public IKeyControlInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference that is valid only in the current native
			// frame. It is promoted to a global reference so it lasts as long as the wrapper. The
			// local reference is then deleted so that repeated construction does not fill the
			// local reference table.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Delegate for Java-to-managed calls of getKeyControl, created on first request and then
		/// reused.
		/// </summary>
		static Delegate cb_getKeyControl;
#pragma warning disable 0169
		/// <summary>
		/// Wraps n_GetKeyControl with JNINativeWrapper.CreateDelegate on first call. Holding the
		/// delegate in a static field keeps one instance reachable and hands the same one out on
		/// later requests.
		/// </summary>
		static Delegate GetGetKeyControlHandler ()
		{
			if (cb_getKeyControl == null)
				cb_getKeyControl = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetKeyControl);
			return cb_getKeyControl;
		}

		static IntPtr n_GetKeyControl (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer because the Java caller still owns native__this; the wrapper only
			// borrows it for the call.
			global::Com.Connectsdk.Service.Capability.IKeyControl __this = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.Capability.IKeyControl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Converts the managed result into a fresh local JNI handle, which becomes the Java
			// method's return value. A null result becomes a null Java reference.
			return JNIEnv.ToLocalJniHandle (__this.KeyControl);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached method ID for getKeyControl; zero means it has not been looked up yet. It is
		/// stored per instance because the lookup uses this instance's class_ref.
		/// </summary>
		IntPtr id_getKeyControl;
		public unsafe global::Com.Connectsdk.Service.Capability.IKeyControl KeyControl {
			get {
				if (id_getKeyControl == IntPtr.Zero)
					id_getKeyControl = JNIEnv.GetMethodID (class_ref, "getKeyControl", "()Lcom/connectsdk/service/capability/KeyControl;");
				// CallObjectMethod returns a local reference, and TransferLocalRef hands it to the
				// returned wrapper, which then owns its release. If Java returns null, the
				// property yields null.
				return global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.Capability.IKeyControl> (JNIEnv.CallObjectMethod  (Handle, id_getKeyControl), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Cached inbound delegate for getKeyControlCapabilityLevel, built lazily like the other
		/// handlers.
		/// </summary>
		static Delegate cb_getKeyControlCapabilityLevel;
#pragma warning disable 0169
		static Delegate GetGetKeyControlCapabilityLevelHandler ()
		{
			if (cb_getKeyControlCapabilityLevel == null)
				cb_getKeyControlCapabilityLevel = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetKeyControlCapabilityLevel);
			return cb_getKeyControlCapabilityLevel;
		}

		static IntPtr n_GetKeyControlCapabilityLevel (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Connectsdk.Service.Capability.IKeyControl __this = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.Capability.IKeyControl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The managed priority-level object is handed back to Java as a new local handle.
			return JNIEnv.ToLocalJniHandle (__this.KeyControlCapabilityLevel);
		}
#pragma warning restore 0169

		IntPtr id_getKeyControlCapabilityLevel;
		/// <summary>
		/// Follows the same lazy-ID, call and transfer path as KeyControl. The "$" in the
		/// descriptor names the nested Java class CapabilityMethods.CapabilityPriorityLevel.
		/// </summary>
		public unsafe global::Com.Connectsdk.Service.Capability.CapabilityMethodsCapabilityPriorityLevel KeyControlCapabilityLevel {
			get {
				if (id_getKeyControlCapabilityLevel == IntPtr.Zero)
					id_getKeyControlCapabilityLevel = JNIEnv.GetMethodID (class_ref, "getKeyControlCapabilityLevel", "()Lcom/connectsdk/service/capability/CapabilityMethods$CapabilityPriorityLevel;");
				return global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.Capability.CapabilityMethodsCapabilityPriorityLevel> (JNIEnv.CallObjectMethod  (Handle, id_getKeyControlCapabilityLevel), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Inbound delegate for back(ResponseListener); the long field name encodes the Java
		/// parameter type so that overloads would not collide.
		/// </summary>
		static Delegate cb_back_Lcom_connectsdk_service_capability_listeners_ResponseListener_;
#pragma warning disable 0169
		static Delegate GetBack_Lcom_connectsdk_service_capability_listeners_ResponseListener_Handler ()
		{
			if (cb_back_Lcom_connectsdk_service_capability_listeners_ResponseListener_ == null)
				cb_back_Lcom_connectsdk_service_capability_listeners_ResponseListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Back_Lcom_connectsdk_service_capability_listeners_ResponseListener_);
			return cb_back_Lcom_connectsdk_service_capability_listeners_ResponseListener_;
		}

		/// <summary>
		/// Both handles are borrowed from the Java frame, hence DoNotTransfer. A zero native_p0
		/// yields a null listener, and the "!" only silences the nullability warning without adding
		/// a check.
		/// </summary>
		static void n_Back_Lcom_connectsdk_service_capability_listeners_ResponseListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Connectsdk.Service.Capability.IKeyControl __this = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.Capability.IKeyControl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Connectsdk.Service.Capability.Listeners.IResponseListener? p0 = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.Capability.Listeners.IResponseListener> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.Back (p0);
		}
#pragma warning restore 0169

		IntPtr id_back_Lcom_connectsdk_service_capability_listeners_ResponseListener_;
		/// <summary>
		/// Calls Java back(ResponseListener). p0 may be null, and the outcome is reported through
		/// the listener rather than a return value, since the Java method returns void.
		/// </summary>
		public unsafe void Back (global::Com.Connectsdk.Service.Capability.Listeners.IResponseListener? p0)
		{
			if (id_back_Lcom_connectsdk_service_capability_listeners_ResponseListener_ == IntPtr.Zero)
				id_back_Lcom_connectsdk_service_capability_listeners_ResponseListener_ = JNIEnv.GetMethodID (class_ref, "back", "(Lcom/connectsdk/service/capability/listeners/ResponseListener;)V");
			// The argument array lives on the stack only for this call. Its size must equal the
			// number of parameters in the descriptor, here one.
			JValue* __args = stackalloc JValue [1];
			// JValue takes p0's JNI handle, or zero when p0 is null, so Java receives null.
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod  (Handle, id_back_Lcom_connectsdk_service_capability_listeners_ResponseListener_, __args);
		}

		static Delegate cb_down_Lcom_connectsdk_service_capability_listeners_ResponseListener_;
#pragma warning disable 0169
		/// <summary>
		/// Lazily creates and caches the inbound delegate for down(ResponseListener).
		/// </summary>
		static Delegate GetDown_Lcom_connectsdk_service_capability_listeners_ResponseListener_Handler ()
		{
			if (cb_down_Lcom_connectsdk_service_capability_listeners_ResponseListener_ == null)
				cb_down_Lcom_connectsdk_service_capability_listeners_ResponseListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Down_Lcom_connectsdk_service_capability_listeners_ResponseListener_);
			return cb_down_Lcom_connectsdk_service_capability_listeners_ResponseListener_;
		}

		/// <summary>
		/// Maps the borrowed receiver and listener to managed peers and forwards to Down; ownership
		/// of both handles stays with Java.
		/// </summary>
		static void n_Down_Lcom_connectsdk_service_capability_listeners_ResponseListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Connectsdk.Service.Capability.IKeyControl __this = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.Capability.IKeyControl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Connectsdk.Service.Capability.Listeners.IResponseListener? p0 = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.Capability.Listeners.IResponseListener> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.Down (p0);
		}
#pragma warning restore 0169

		IntPtr id_down_Lcom_connectsdk_service_capability_listeners_ResponseListener_;
		/// <summary>
		/// Invokes Java down(ResponseListener) with the same lookup, pack and call sequence as
		/// Back. Only the method name in the lookup differs.
		/// </summary>
		public unsafe void Down (global::Com.Connectsdk.Service.Capability.Listeners.IResponseListener? p0)
		{
			if (id_down_Lcom_connectsdk_service_capability_listeners_ResponseListener_ == IntPtr.Zero)
				id_down_Lcom_connectsdk_service_capability_listeners_ResponseListener_ = JNIEnv.GetMethodID (class_ref, "down", "(Lcom/connectsdk/service/capability/listeners/ResponseListener;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod  (Handle, id_down_Lcom_connectsdk_service_capability_listeners_ResponseListener_, __args);
		}

		static Delegate cb_home_Lcom_connectsdk_service_capability_listeners_ResponseListener_;
#pragma warning disable 0169
		/// <summary>
		/// Lazily creates and caches the inbound delegate for home(ResponseListener).
		/// </summary>
		static Delegate GetHome_Lcom_connectsdk_service_capability_listeners_ResponseListener_Handler ()
		{
			if (cb_home_Lcom_connectsdk_service_capability_listeners_ResponseListener_ == null)
				cb_home_Lcom_connectsdk_service_capability_listeners_ResponseListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Home_Lcom_connectsdk_service_capability_listeners_ResponseListener_);
			return cb_home_Lcom_connectsdk_service_capability_listeners_ResponseListener_;
		}

		/// <summary>
		/// Forwards a Java home call to the managed implementation's Home with a borrowed listener.
		/// </summary>
		static void n_Home_Lcom_connectsdk_service_capability_listeners_ResponseListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Connectsdk.Service.Capability.IKeyControl __this = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.Capability.IKeyControl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Connectsdk.Service.Capability.Listeners.IResponseListener? p0 = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.Capability.Listeners.IResponseListener> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.Home (p0);
		}
#pragma warning restore 0169

		IntPtr id_home_Lcom_connectsdk_service_capability_listeners_ResponseListener_;
		/// <summary>
		/// Invokes Java home(ResponseListener); the method ID is resolved once per wrapper, on
		/// first call.
		/// </summary>
		public unsafe void Home (global::Com.Connectsdk.Service.Capability.Listeners.IResponseListener? p0)
		{
			if (id_home_Lcom_connectsdk_service_capability_listeners_ResponseListener_ == IntPtr.Zero)
				id_home_Lcom_connectsdk_service_capability_listeners_ResponseListener_ = JNIEnv.GetMethodID (class_ref, "home", "(Lcom/connectsdk/service/capability/listeners/ResponseListener;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod  (Handle, id_home_Lcom_connectsdk_service_capability_listeners_ResponseListener_, __args);
		}

		static Delegate cb_left_Lcom_connectsdk_service_capability_listeners_ResponseListener_;
#pragma warning disable 0169
		/// <summary>
		/// Lazily creates and caches the inbound delegate for left(ResponseListener).
		/// </summary>
		static Delegate GetLeft_Lcom_connectsdk_service_capability_listeners_ResponseListener_Handler ()
		{
			if (cb_left_Lcom_connectsdk_service_capability_listeners_ResponseListener_ == null)
				cb_left_Lcom_connectsdk_service_capability_listeners_ResponseListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Left_Lcom_connectsdk_service_capability_listeners_ResponseListener_);
			return cb_left_Lcom_connectsdk_service_capability_listeners_ResponseListener_;
		}

		/// <summary>
		/// Forwards a Java left call to the managed Left; a null Java listener arrives as null.
		/// </summary>
		static void n_Left_Lcom_connectsdk_service_capability_listeners_ResponseListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Connectsdk.Service.Capability.IKeyControl __this = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.Capability.IKeyControl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Connectsdk.Service.Capability.Listeners.IResponseListener? p0 = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.Capability.Listeners.IResponseListener> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.Left (p0);
		}
#pragma warning restore 0169

		IntPtr id_left_Lcom_connectsdk_service_capability_listeners_ResponseListener_;
		/// <summary>
		/// Invokes Java left(ResponseListener) through the cached method ID and a one-slot argument
		/// array.
		/// </summary>
		public unsafe void Left (global::Com.Connectsdk.Service.Capability.Listeners.IResponseListener? p0)
		{
			if (id_left_Lcom_connectsdk_service_capability_listeners_ResponseListener_ == IntPtr.Zero)
				id_left_Lcom_connectsdk_service_capability_listeners_ResponseListener_ = JNIEnv.GetMethodID (class_ref, "left", "(Lcom/connectsdk/service/capability/listeners/ResponseListener;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod  (Handle, id_left_Lcom_connectsdk_service_capability_listeners_ResponseListener_, __args);
		}

		static Delegate cb_ok_Lcom_connectsdk_service_capability_listeners_ResponseListener_;
#pragma warning disable 0169
		/// <summary>
		/// Lazily creates and caches the inbound delegate for ok(ResponseListener).
		/// </summary>
		static Delegate GetOk_Lcom_connectsdk_service_capability_listeners_ResponseListener_Handler ()
		{
			if (cb_ok_Lcom_connectsdk_service_capability_listeners_ResponseListener_ == null)
				cb_ok_Lcom_connectsdk_service_capability_listeners_ResponseListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Ok_Lcom_connectsdk_service_capability_listeners_ResponseListener_);
			return cb_ok_Lcom_connectsdk_service_capability_listeners_ResponseListener_;
		}

		/// <summary>
		/// Forwards a Java ok call to the managed Ok without taking ownership of either handle.
		/// </summary>
		static void n_Ok_Lcom_connectsdk_service_capability_listeners_ResponseListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Connectsdk.Service.Capability.IKeyControl __this = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.Capability.IKeyControl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Connectsdk.Service.Capability.Listeners.IResponseListener? p0 = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.Capability.Listeners.IResponseListener> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.Ok (p0);
		}
#pragma warning restore 0169

		IntPtr id_ok_Lcom_connectsdk_service_capability_listeners_ResponseListener_;
		/// <summary>
		/// Invokes Java ok(ResponseListener); like the other key methods, it returns as soon as the
		/// Java call returns.
		/// </summary>
		public unsafe void Ok (global::Com.Connectsdk.Service.Capability.Listeners.IResponseListener? p0)
		{
			if (id_ok_Lcom_connectsdk_service_capability_listeners_ResponseListener_ == IntPtr.Zero)
				id_ok_Lcom_connectsdk_service_capability_listeners_ResponseListener_ = JNIEnv.GetMethodID (class_ref, "ok", "(Lcom/connectsdk/service/capability/listeners/ResponseListener;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod  (Handle, id_ok_Lcom_connectsdk_service_capability_listeners_ResponseListener_, __args);
		}

		static Delegate cb_right_Lcom_connectsdk_service_capability_listeners_ResponseListener_;
#pragma warning disable 0169
		/// <summary>
		/// Lazily creates and caches the inbound delegate for right(ResponseListener).
		/// </summary>
		static Delegate GetRight_Lcom_connectsdk_service_capability_listeners_ResponseListener_Handler ()
		{
			if (cb_right_Lcom_connectsdk_service_capability_listeners_ResponseListener_ == null)
				cb_right_Lcom_connectsdk_service_capability_listeners_ResponseListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Right_Lcom_connectsdk_service_capability_listeners_ResponseListener_);
			return cb_right_Lcom_connectsdk_service_capability_listeners_ResponseListener_;
		}

		/// <summary>
		/// Forwards a Java right call to the managed Right with a borrowed listener.
		/// </summary>
		static void n_Right_Lcom_connectsdk_service_capability_listeners_ResponseListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Connectsdk.Service.Capability.IKeyControl __this = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.Capability.IKeyControl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Connectsdk.Service.Capability.Listeners.IResponseListener? p0 = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.Capability.Listeners.IResponseListener> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.Right (p0);
		}
#pragma warning restore 0169

		IntPtr id_right_Lcom_connectsdk_service_capability_listeners_ResponseListener_;
		/// <summary>
		/// Invokes Java right(ResponseListener) through the cached method ID.
		/// </summary>
		public unsafe void Right (global::Com.Connectsdk.Service.Capability.Listeners.IResponseListener? p0)
		{
			if (id_right_Lcom_connectsdk_service_capability_listeners_ResponseListener_ == IntPtr.Zero)
				id_right_Lcom_connectsdk_service_capability_listeners_ResponseListener_ = JNIEnv.GetMethodID (class_ref, "right", "(Lcom/connectsdk/service/capability/listeners/ResponseListener;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod  (Handle, id_right_Lcom_connectsdk_service_capability_listeners_ResponseListener_, __args);
		}

		/// <summary>
		/// Inbound delegate for sendKeyCode(KeyCode, ResponseListener). Its Action type has four
		/// IntPtr parameters: the environment, the receiver and the two arguments.
		/// </summary>
		static Delegate cb_sendKeyCode_Lcom_connectsdk_service_capability_KeyControl_KeyCode_Lcom_connectsdk_service_capability_listeners_ResponseListener_;
#pragma warning disable 0169
		static Delegate GetSendKeyCode_Lcom_connectsdk_service_capability_KeyControl_KeyCode_Lcom_connectsdk_service_capability_listeners_ResponseListener_Handler ()
		{
			if (cb_sendKeyCode_Lcom_connectsdk_service_capability_KeyControl_KeyCode_Lcom_connectsdk_service_capability_listeners_ResponseListener_ == null)
				cb_sendKeyCode_Lcom_connectsdk_service_capability_KeyControl_KeyCode_Lcom_connectsdk_service_capability_listeners_ResponseListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_SendKeyCode_Lcom_connectsdk_service_capability_KeyControl_KeyCode_Lcom_connectsdk_service_capability_listeners_ResponseListener_);
			return cb_sendKeyCode_Lcom_connectsdk_service_capability_KeyControl_KeyCode_Lcom_connectsdk_service_capability_listeners_ResponseListener_;
		}

		/// <summary>
		/// Maps three borrowed handles, the receiver, the key code and the listener, to managed
		/// peers in that order, then forwards them to SendKeyCode. Either argument may arrive as
		/// null.
		/// </summary>
		static void n_SendKeyCode_Lcom_connectsdk_service_capability_KeyControl_KeyCode_Lcom_connectsdk_service_capability_listeners_ResponseListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Connectsdk.Service.Capability.IKeyControl __this = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.Capability.IKeyControl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Connectsdk.Service.Capability.KeyControlKeyCode? p0 = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.Capability.KeyControlKeyCode> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Connectsdk.Service.Capability.Listeners.IResponseListener? p1 = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.Capability.Listeners.IResponseListener> (native_p1, JniHandleOwnership.DoNotTransfer)!;
			__this.SendKeyCode (p0, p1);
		}
#pragma warning restore 0169

		IntPtr id_sendKeyCode_Lcom_connectsdk_service_capability_KeyControl_KeyCode_Lcom_connectsdk_service_capability_listeners_ResponseListener_;
		/// <summary>
		/// Sends an arbitrary key code instead of a fixed direction key. The two arguments must
		/// keep their order, because the Java side reads slot 0 as the KeyCode and slot 1 as the
		/// listener.
		/// </summary>
		public unsafe void SendKeyCode (global::Com.Connectsdk.Service.Capability.KeyControlKeyCode? p0, global::Com.Connectsdk.Service.Capability.Listeners.IResponseListener? p1)
		{
			if (id_sendKeyCode_Lcom_connectsdk_service_capability_KeyControl_KeyCode_Lcom_connectsdk_service_capability_listeners_ResponseListener_ == IntPtr.Zero)
				id_sendKeyCode_Lcom_connectsdk_service_capability_KeyControl_KeyCode_Lcom_connectsdk_service_capability_listeners_ResponseListener_ = JNIEnv.GetMethodID (class_ref, "sendKeyCode", "(Lcom/connectsdk/service/capability/KeyControl$KeyCode;Lcom/connectsdk/service/capability/listeners/ResponseListener;)V");
			// Two slots, one for each parameter in the descriptor. A count that does not match the
			// descriptor would hand Java the wrong arguments.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			JNIEnv.CallVoidMethod  (Handle, id_sendKeyCode_Lcom_connectsdk_service_capability_KeyControl_KeyCode_Lcom_connectsdk_service_capability_listeners_ResponseListener_, __args);
		}

		static Delegate cb_up_Lcom_connectsdk_service_capability_listeners_ResponseListener_;
#pragma warning disable 0169
		/// <summary>
		/// Lazily creates and caches the inbound delegate for up(ResponseListener).
		/// </summary>
		static Delegate GetUp_Lcom_connectsdk_service_capability_listeners_ResponseListener_Handler ()
		{
			if (cb_up_Lcom_connectsdk_service_capability_listeners_ResponseListener_ == null)
				cb_up_Lcom_connectsdk_service_capability_listeners_ResponseListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Up_Lcom_connectsdk_service_capability_listeners_ResponseListener_);
			return cb_up_Lcom_connectsdk_service_capability_listeners_ResponseListener_;
		}

		/// <summary>
		/// Forwards a Java up call to the managed Up with borrowed handles.
		/// </summary>
		static void n_Up_Lcom_connectsdk_service_capability_listeners_ResponseListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Connectsdk.Service.Capability.IKeyControl __this = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.Capability.IKeyControl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Connectsdk.Service.Capability.Listeners.IResponseListener? p0 = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.Capability.Listeners.IResponseListener> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.Up (p0);
		}
#pragma warning restore 0169

		IntPtr id_up_Lcom_connectsdk_service_capability_listeners_ResponseListener_;
		/// <summary>
		/// Invokes Java up(ResponseListener); like every outbound member, it depends on class_ref,
		/// which the constructor sets.
		/// </summary>
		public unsafe void Up (global::Com.Connectsdk.Service.Capability.Listeners.IResponseListener? p0)
		{
			if (id_up_Lcom_connectsdk_service_capability_listeners_ResponseListener_ == IntPtr.Zero)
				id_up_Lcom_connectsdk_service_capability_listeners_ResponseListener_ = JNIEnv.GetMethodID (class_ref, "up", "(Lcom/connectsdk/service/capability/listeners/ResponseListener;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod  (Handle, id_up_Lcom_connectsdk_service_capability_listeners_ResponseListener_, __args);
		}

	}
}
