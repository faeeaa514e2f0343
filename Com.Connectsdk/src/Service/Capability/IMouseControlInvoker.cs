/*
 * Lets managed code call a Java object that implements the connectsdk MouseControl interface
 * through JNI, and lets Java call back into a managed IMouseControl. Each public member finds the
 * Java method ID on the first call and caches it in a per-instance id_ field. It then invokes that
 * method on Handle. Each Get...Handler builds one static delegate around its n_ method and reuses
 * it; the n_ method turns the Java "this" into the managed peer and calls the matching interface
 * member. The constructor must check the handle and set class_ref before any method lookup, and
 * Dispose releases class_ref.
 */
using Android.Runtime;
using System;
using Java.Interop;

namespace Com.Connectsdk.Service.Capability {

	/// <summary>
	/// Binds this type to the Java interface name; DoNotGenerateAcw tells the Android build not to
	/// emit a Java callable wrapper for it.
	/// </summary>
	[global::Android.Runtime.RegisterAttribute ("com/connectsdk/service/capability/MouseControl", DoNotGenerateAcw=true)]
	internal class IMouseControlInvoker : global::Java.Lang.Object, IMouseControl {
		
		/// <summary>
		/// Static peer data for the Java interface type, shared by all instances; it backs
		/// java_class_ref, JniPeerMembers and ThresholdType.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/connectsdk/service/capability/MouseControl", typeof (IMouseControlInvoker));

		/// <summary>
		/// Class reference of the interface itself, used only by Validate; class_ref, by contrast,
		/// is the runtime class of the wrapped object.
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
			// Returns the per-instance class_ref, so it reads IntPtr.Zero once Dispose has run.
			get { return class_ref; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Global reference to the concrete Java class of the wrapped object, created in the
		/// constructor and deleted in Dispose; every id_ lookup below is resolved against it.
		/// </summary>
		IntPtr class_ref;
		#pragma warning disable 0169
		/// <summary>
		/// The cb_ fields are static, so one delegate per method serves every instance; each is
		/// created on the first request to its Get...Handler.
		/// </summary>
		static Delegate cb_getMouseControl;
		#pragma warning restore 0169

		/// <summary>
		/// The id_ fields are per instance and stay IntPtr.Zero until the member's first call.
		/// </summary>
		IntPtr id_getMouseControl;
		#pragma warning disable 0169
		static Delegate cb_getMouseControlCapabilityLevel;
		#pragma warning restore 0169

		IntPtr id_getMouseControlCapabilityLevel;
		#pragma warning disable 0169
		static Delegate cb_click;
		#pragma warning restore 0169

		IntPtr id_click;
		#pragma warning disable 0169
		static Delegate cb_connectMouse;
		#pragma warning restore 0169

		IntPtr id_connectMouse;
		#pragma warning disable 0169
		static Delegate cb_disconnectMouse;
		#pragma warning restore 0169

		IntPtr id_disconnectMouse;
		#pragma warning disable 0169
		static Delegate cb_move_Landroid_graphics_PointF_;
		#pragma warning restore 0169

		IntPtr id_move_Landroid_graphics_PointF_;
		#pragma warning disable 0169
		static Delegate cb_move_DD;
		#pragma warning restore 0169

		IntPtr id_move_DD;
		#pragma warning disable 0169
		static Delegate cb_scroll_Landroid_graphics_PointF_;
		#pragma warning restore 0169

		IntPtr id_scroll_Landroid_graphics_PointF_;
		#pragma warning disable 0169
		static Delegate cb_scroll_DD;
		#pragma warning restore 0169

		IntPtr id_scroll_DD;

		/// <summary>
		/// Returns the managed peer for a raw handle; transfer says whether this call takes over
		/// ownership of that JNI reference.
		/// </summary>
		public static new IMouseControl GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return GetObject<IMouseControl> (handle, transfer) ;
		}

		/// <summary>
		/// Runs before the base constructor, so a handle whose Java object does not implement
		/// MouseControl throws InvalidCastException naming its real Java class, before any peer is
		/// built.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.connectsdk.service.capability.MouseControl"));
			return handle;
		}

		/// <summary>
		/// Zeroing class_ref after deleting it means a second Dispose skips the delete; the base
		/// call then releases the instance handle.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (class_ref);
			class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

	/// <summary>
	/// GetObjectClass yields a local reference that is valid only in the current JNI frame, so it
	/// is promoted to a global reference for class_ref and the local one is freed at once.
	/// </summary>
	public IMouseControlInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
	{
		IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
		class_ref = JNIEnv.NewGlobalRef (local_ref);
		JNIEnv.DeleteLocalRef (local_ref);
	}

		/// <summary>
		/// The handler pattern builds the delegate once and returns the cached one after that;
		/// JNINativeWrapper.CreateDelegate wraps n_GetMouseControl so Java can invoke it.
		/// </summary>
		static Delegate GetGetMouseControlHandler ()
		{
			if (cb_getMouseControl == null)
				cb_getMouseControl = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetMouseControl);
			return cb_getMouseControl;
		}

		/// <summary>
		/// DoNotTransfer leaves native__this owned by the Java caller; the managed result is handed
		/// back to Java as a new local JNI handle.
		/// </summary>
		static IntPtr n_GetMouseControl (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Connectsdk.Service.Capability.IMouseControl __this = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.Capability.IMouseControl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.MouseControl);
		}

		/// <summary>
		/// CallObjectMethod returns a local reference, and TransferLocalRef gives ownership of it
		/// to the returned wrapper.
		/// </summary>
		public IMouseControl MouseControl {
			get {
				if (id_getMouseControl == IntPtr.Zero)
					id_getMouseControl = JNIEnv.GetMethodID (class_ref, "getMouseControl", "()Lcom/connectsdk/service/capability/MouseControl;");
				return global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.Capability.IMouseControl> (JNIEnv.CallObjectMethod  (Handle, id_getMouseControl), JniHandleOwnership.TransferLocalRef)!;
			}
		}

		static Delegate GetGetMouseControlCapabilityLevelHandler ()
		{
			if (cb_getMouseControlCapabilityLevel == null)
				cb_getMouseControlCapabilityLevel = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetMouseControlCapabilityLevel);
			return cb_getMouseControlCapabilityLevel;
		}

		static IntPtr n_GetMouseControlCapabilityLevel (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Connectsdk.Service.Capability.IMouseControl __this = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.Capability.IMouseControl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.MouseControlCapabilityLevel);
		}

		/// <summary>
		/// Same lookup-then-call pattern; the Java enum value comes back wrapped as a
		/// CapabilityMethodsCapabilityPriorityLevel peer.
		/// </summary>
		public CapabilityMethodsCapabilityPriorityLevel MouseControlCapabilityLevel {
			get {
				if (id_getMouseControlCapabilityLevel == IntPtr.Zero)
					id_getMouseControlCapabilityLevel = JNIEnv.GetMethodID (class_ref, "getMouseControlCapabilityLevel", "()Lcom/connectsdk/service/capability/CapabilityMethods$CapabilityPriorityLevel;");
				return global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.Capability.CapabilityMethodsCapabilityPriorityLevel> (JNIEnv.CallObjectMethod  (Handle, id_getMouseControlCapabilityLevel), JniHandleOwnership.TransferLocalRef)!;
			}
		}

		static Delegate GetClickHandler ()
		{
			if (cb_click == null)
				cb_click = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Click);
			return cb_click;
		}

		/// <summary>
		/// Resolves the managed peer and calls its Click; when that peer is an invoker, the call
		/// goes straight back into Java.
		/// </summary>
		static void n_Click (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Connectsdk.Service.Capability.IMouseControl __this = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.Capability.IMouseControl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.Click ();
		}

		/// <summary>
		/// Calls the Java no-argument void click() on the wrapped object, looking up its ID on
		/// first use.
		/// </summary>
		public void Click ()
		{
			if (id_click == IntPtr.Zero)
				id_click = JNIEnv.GetMethodID (class_ref, "click", "()V");
			JNIEnv.CallVoidMethod (Handle, id_click);
		}

		static Delegate GetConnectMouseHandler ()
		{
			if (cb_connectMouse == null)
				cb_connectMouse = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_ConnectMouse);
			return cb_connectMouse;
		}

		static void n_ConnectMouse (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Connectsdk.Service.Capability.IMouseControl __this = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.Capability.IMouseControl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.ConnectMouse ();
		}

		/// <summary>
		/// Uses the same cached-ID pattern for the no-argument void connectMouse().
		/// </summary>
		public void ConnectMouse ()
		{
			if (id_connectMouse == IntPtr.Zero)
				id_connectMouse = JNIEnv.GetMethodID (class_ref, "connectMouse", "()V");
			JNIEnv.CallVoidMethod (Handle, id_connectMouse);
		}

		static Delegate GetDisconnectMouseHandler ()
		{
			if (cb_disconnectMouse == null)
				cb_disconnectMouse = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_DisconnectMouse);
			return cb_disconnectMouse;
		}

		static void n_DisconnectMouse (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Connectsdk.Service.Capability.IMouseControl __this = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.Capability.IMouseControl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.DisconnectMouse ();
		}

		/// <summary>
		/// Uses the same cached-ID pattern for the no-argument void disconnectMouse().
		/// </summary>
		public void DisconnectMouse ()
		{
			if (id_disconnectMouse == IntPtr.Zero)
				id_disconnectMouse = JNIEnv.GetMethodID (class_ref, "disconnectMouse", "()V");
			JNIEnv.CallVoidMethod (Handle, id_disconnectMouse);
		}

		static Delegate GetMove_Landroid_graphics_PointF_Handler ()
		{
			if (cb_move_Landroid_graphics_PointF_ == null)
				cb_move_Landroid_graphics_PointF_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_Move_Landroid_graphics_PointF_);
			return cb_move_Landroid_graphics_PointF_;
		}

		/// <summary>
		/// The PointF argument is wrapped with DoNotTransfer because Java still owns that
		/// reference, and p0 is declared nullable to allow a null Java argument.
		/// </summary>
		static void n_Move_Landroid_graphics_PointF_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Connectsdk.Service.Capability.IMouseControl __this = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.Capability.IMouseControl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Android.Graphics.PointF? p0 = global::Java.Lang.Object.GetObject<global::Android.Graphics.PointF> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Move (p0);
		}

		/// <summary>
		/// Java overloads are told apart by JNI signature, so this PointF form and the (DD)V form
		/// each keep their own cached ID; one stack-allocated JValue carries the object reference.
		/// </summary>
		public unsafe void Move (global::Android.Graphics.PointF? p0)
		{
			if (id_move_Landroid_graphics_PointF_ == IntPtr.Zero)
				id_move_Landroid_graphics_PointF_ = JNIEnv.GetMethodID (class_ref, "move", "(Landroid/graphics/PointF;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod  (Handle, id_move_Landroid_graphics_PointF_, __args);
		}

		static Delegate GetMove_DDHandler ()
		{
			if (cb_move_DD == null)
				cb_move_DD = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPDD_V) n_Move_DD);
			return cb_move_DD;
		}

		static void n_Move_DD (IntPtr jnienv, IntPtr native__this, double p0, double p1)
		{
			global::Com.Connectsdk.Service.Capability.IMouseControl __this = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.Capability.IMouseControl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.Move (p0, p1);
		}

		/// <summary>
		/// Passes both doubles in order in two stack JValues; for example, Move(10, -5) calls Java
		/// move with p0 = 10 and p1 = -5.
		/// </summary>
		public unsafe void Move (double p0, double p1)
		{
			if (id_move_DD == IntPtr.Zero)
				id_move_DD = JNIEnv.GetMethodID (class_ref, "move", "(DD)V");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			JNIEnv.CallVoidMethod  (Handle, id_move_DD, __args);
		}

		static Delegate GetScroll_Landroid_graphics_PointF_Handler ()
		{
			if (cb_scroll_Landroid_graphics_PointF_ == null)
				cb_scroll_Landroid_graphics_PointF_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_Scroll_Landroid_graphics_PointF_);
			return cb_scroll_Landroid_graphics_PointF_;
		}

		static void n_Scroll_Landroid_graphics_PointF_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Connectsdk.Service.Capability.IMouseControl __this = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.Capability.IMouseControl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Android.Graphics.PointF? p0 = global::Java.Lang.Object.GetObject<global::Android.Graphics.PointF> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Scroll (p0);
		}

		/// <summary>
		/// Mirrors Move(PointF), but targets the Java scroll method with the
		/// (Landroid/graphics/PointF;)V signature.
		/// </summary>
		public unsafe void Scroll (global::Android.Graphics.PointF? p0)
		{
			if (id_scroll_Landroid_graphics_PointF_ == IntPtr.Zero)
				id_scroll_Landroid_graphics_PointF_ = JNIEnv.GetMethodID (class_ref, "scroll", "(Landroid/graphics/PointF;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod  (Handle, id_scroll_Landroid_graphics_PointF_, __args);
		}

		static Delegate GetScroll_DDHandler ()
		{
			if (cb_scroll_DD == null)
				cb_scroll_DD = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPDD_V) n_Scroll_DD);
			return cb_scroll_DD;
		}

		static void n_Scroll_DD (IntPtr jnienv, IntPtr native__this, double p0, double p1)
		{
			global::Com.Connectsdk.Service.Capability.IMouseControl __this = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.Capability.IMouseControl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.Scroll (p0, p1);
		}

		/// <summary>
		/// Mirrors Move(double, double) for scroll(DD)V, sending p0 first and p1 second.
		/// </summary>
		public unsafe void Scroll (double p0, double p1)
		{
			if (id_scroll_DD == IntPtr.Zero)
				id_scroll_DD = JNIEnv.GetMethodID (class_ref, "scroll", "(DD)V");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			JNIEnv.CallVoidMethod  (Handle, id_scroll_DD, __args);
		}

	}
}
