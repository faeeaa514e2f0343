/*
 * Wraps a Java object that implements the Java PlaylistControl interface so managed code can use
 * it as IPlaylistControl, and supplies the callbacks Java uses to reach a managed implementation.
 * Outgoing calls look up a JNI method ID on the object's own runtime class the first time they
 * run. They then pack the arguments into a stack-allocated JValue array and invoke through JNIEnv.
 * Incoming calls go through static delegates that the Get...Handler methods build once; each n_
 * method resolves the managed peer from the Java handle, converts the arguments and forwards to
 * the matching interface member. The class reference taken in the constructor backs every
 * method-ID lookup and is released in Dispose.
 */
using System;
using Android.Runtime;

namespace Com.Connectsdk.Service.Capability {
	[global::Android.Runtime.Register ("com/connectsdk/service/capability/PlaylistControl", DoNotGenerateAcw=true)]
	internal class IPlaylistControlInvoker : global::Java.Lang.Object, global::Com.Connectsdk.Service.Capability.IPlaylistControl {
		/// <summary>
		/// Global reference to the runtime class of the wrapped object, not of the interface. Every
		/// method ID below is looked up on it, so it must stay valid until Dispose releases it and
		/// sets it back to zero.
		/// </summary>
		IntPtr class_ref;
		/// <summary>
		/// The static callback delegates are shared by all instances and created lazily by their
		/// Get...Handler methods. The IntPtr id_ fields belong to each instance and stay zero until
		/// the first call of the matching member.
		/// </summary>
		static Delegate cb_getPlaylistControl;
		IntPtr id_getPlaylistControl;
		static Delegate cb_getPlaylistControlCapabilityLevel;
		IntPtr id_getPlaylistControlCapabilityLevel;
		static Delegate cb_jumpToTrack_JLcom_connectsdk_service_capability_listeners_ResponseListener_;
		IntPtr id_jumpToTrack_JLcom_connectsdk_service_capability_listeners_ResponseListener_;
		static Delegate cb_next_Lcom_connectsdk_service_capability_listeners_ResponseListener_;
		IntPtr id_next_Lcom_connectsdk_service_capability_listeners_ResponseListener_;
		static Delegate cb_previous_Lcom_connectsdk_service_capability_listeners_ResponseListener_;
		IntPtr id_previous_Lcom_connectsdk_service_capability_listeners_ResponseListener_;
		static Delegate cb_setPlayMode_Lcom_connectsdk_service_capability_PlaylistControl_PlayMode_Lcom_connectsdk_service_capability_listeners_ResponseListener_;
		IntPtr id_setPlayMode_Lcom_connectsdk_service_capability_PlaylistControl_PlayMode_Lcom_connectsdk_service_capability_listeners_ResponseListener_;

		/// <summary>
		/// Handle of the Java interface class itself, read from _members; Validate tests incoming
		/// handles against it.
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
			// Gives the base Java.Lang.Object the wrapped object's concrete class rather than the
			// interface class.
			get { return class_ref; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Returns the managed wrapper for a Java handle as IPlaylistControl, with ownership of the
		/// handle decided by transfer.
		/// </summary>
		public static IPlaylistControl GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IPlaylistControl> (handle, transfer);
		}

		/// <summary>
		/// Runs as the argument of the constructor's base call, before any peer is set up. A handle
		/// whose object is not an instance of the Java interface fails with an InvalidCastException
		/// that names its actual Java class, instead of producing a wrapper that cannot work.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException ("Unable to convert instance of type '" + JNIEnv.GetClassNameFromInstance (handle) + "' to type 'com.connectsdk.service.capability.PlaylistControl'.");
			return handle;
		}

		/// <summary>
		/// Deletes the global class reference only when one is held and then zeroes the field, so a
		/// second Dispose does not delete it again. The base class then deals with the object
		/// handle itself.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// Order matters here: Validate checks the handle, the base constructor takes it according
		/// to transfer, and only after that can Handle be read for GetObjectClass.
		/// </summary>
		public IPlaylistControlInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			// GetObjectClass yields a local reference that is valid only in the current JNI frame.
			// Promoting it to a global keeps the class usable for later calls, and the local is
			// deleted at once so it does not hold a slot in the local reference table.
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Creates the Java-to-managed delegate for getPlaylistControl on the first request and
		/// returns the same delegate on every later request.
		/// </summary>
		static Delegate GetGetPlaylistControlHandler ()
		{
			if (cb_getPlaylistControl == null)
				cb_getPlaylistControl = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetPlaylistControl));
			return cb_getPlaylistControl;
		}

		/// <summary>
		/// Called from Java with the receiver's handle, which DoNotTransfer leaves owned by the
		/// caller. The managed result is returned as a new local JNI handle, and Java receives that
		/// as the method's return value.
		/// </summary>
		static IntPtr n_GetPlaylistControl (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.Capability.IPlaylistControl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.PlaylistControl);
		}

		public global::Com.Connectsdk.Service.Capability.IPlaylistControl PlaylistControl {
			get {
				// A zero ID means the method has not been looked up yet on this instance. In the
				// descriptor, the empty parentheses mean no arguments and the part after them is
				// the Java return type.
				if (id_getPlaylistControl == IntPtr.Zero)
					id_getPlaylistControl = JNIEnv.GetMethodID (class_ref, "getPlaylistControl", "()Lcom/connectsdk/service/capability/PlaylistControl;");
				// CallObjectMethod returns a local reference, and TransferLocalRef hands that
				// reference to the resulting wrapper to release.
				return global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.Capability.IPlaylistControl> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_getPlaylistControl), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate GetGetPlaylistControlCapabilityLevelHandler ()
		{
			if (cb_getPlaylistControlCapabilityLevel == null)
				cb_getPlaylistControlCapabilityLevel = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetPlaylistControlCapabilityLevel));
			return cb_getPlaylistControlCapabilityLevel;
		}

		static IntPtr n_GetPlaylistControlCapabilityLevel (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.Capability.IPlaylistControl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.PlaylistControlCapabilityLevel);
		}

		public global::Com.Connectsdk.Service.Capability.CapabilityMethodsCapabilityPriorityLevel PlaylistControlCapabilityLevel {
			get {
				if (id_getPlaylistControlCapabilityLevel == IntPtr.Zero)
					id_getPlaylistControlCapabilityLevel = JNIEnv.GetMethodID (class_ref, "getPlaylistControlCapabilityLevel", "()Lcom/connectsdk/service/capability/CapabilityMethods$CapabilityPriorityLevel;");
				// Uses the same lazy lookup and ownership hand-off as PlaylistControl, but the
				// Java return type is the nested CapabilityPriorityLevel class, written with a
				// dollar sign in the descriptor.
				return global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.Capability.CapabilityMethodsCapabilityPriorityLevel> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_getPlaylistControlCapabilityLevel), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate GetJumpToTrack_JLcom_connectsdk_service_capability_listeners_ResponseListener_Handler ()
		{
			if (cb_jumpToTrack_JLcom_connectsdk_service_capability_listeners_ResponseListener_ == null)
				cb_jumpToTrack_JLcom_connectsdk_service_capability_listeners_ResponseListener_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPJL_V (n_JumpToTrack_JLcom_connectsdk_service_capability_listeners_ResponseListener_));
			return cb_jumpToTrack_JLcom_connectsdk_service_capability_listeners_ResponseListener_;
		}

		/// <summary>
		/// p0 arrives as a plain long and needs no conversion. Only the listener handle is wrapped,
		/// again without taking ownership.
		/// </summary>
		static void n_JumpToTrack_JLcom_connectsdk_service_capability_listeners_ResponseListener_ (IntPtr jnienv, IntPtr native__this, long p0, IntPtr native_p1)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.Capability.IPlaylistControl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p1 = (global::Com.Connectsdk.Service.Capability.Listeners.IResponseListener) global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.Capability.Listeners.IResponseListener> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.JumpToTrack (p0, p1);
		}

		/// <summary>
		/// In the descriptor, J is the Java long taken by p0, which matches the 64-bit C# long, and
		/// V marks a void return.
		/// </summary>
		public unsafe void JumpToTrack (long p0, global::Com.Connectsdk.Service.Capability.Listeners.IResponseListener p1)
		{
			if (id_jumpToTrack_JLcom_connectsdk_service_capability_listeners_ResponseListener_ == IntPtr.Zero)
				id_jumpToTrack_JLcom_connectsdk_service_capability_listeners_ResponseListener_ = JNIEnv.GetMethodID (class_ref, "jumpToTrack", "(JLcom/connectsdk/service/capability/listeners/ResponseListener;)V");
			// Two JValue slots in Java parameter order: the track value first, then the listener.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			// A null listener is passed as a zero handle, which Java sees as null. Otherwise the
			// listener's existing handle is passed directly.
			__args [1] = new JValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_jumpToTrack_JLcom_connectsdk_service_capability_listeners_ResponseListener_, __args);
		}

		static Delegate GetNext_Lcom_connectsdk_service_capability_listeners_ResponseListener_Handler ()
		{
			if (cb_next_Lcom_connectsdk_service_capability_listeners_ResponseListener_ == null)
				cb_next_Lcom_connectsdk_service_capability_listeners_ResponseListener_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_Next_Lcom_connectsdk_service_capability_listeners_ResponseListener_));
			return cb_next_Lcom_connectsdk_service_capability_listeners_ResponseListener_;
		}

		/// <summary>
		/// Has the same forwarding shape as the jumpToTrack callback, but with a single listener
		/// argument.
		/// </summary>
		static void n_Next_Lcom_connectsdk_service_capability_listeners_ResponseListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.Capability.IPlaylistControl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p0 = (global::Com.Connectsdk.Service.Capability.Listeners.IResponseListener) global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.Capability.Listeners.IResponseListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Next (p0);
		}

		public unsafe void Next (global::Com.Connectsdk.Service.Capability.Listeners.IResponseListener p0)
		{
			if (id_next_Lcom_connectsdk_service_capability_listeners_ResponseListener_ == IntPtr.Zero)
				id_next_Lcom_connectsdk_service_capability_listeners_ResponseListener_ = JNIEnv.GetMethodID (class_ref, "next", "(Lcom/connectsdk/service/capability/listeners/ResponseListener;)V");
			// One slot for the listener; as in the other calls, null becomes a zero handle.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_next_Lcom_connectsdk_service_capability_listeners_ResponseListener_, __args);
		}

		static Delegate GetPrevious_Lcom_connectsdk_service_capability_listeners_ResponseListener_Handler ()
		{
			if (cb_previous_Lcom_connectsdk_service_capability_listeners_ResponseListener_ == null)
				cb_previous_Lcom_connectsdk_service_capability_listeners_ResponseListener_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_Previous_Lcom_connectsdk_service_capability_listeners_ResponseListener_));
			return cb_previous_Lcom_connectsdk_service_capability_listeners_ResponseListener_;
		}

		static void n_Previous_Lcom_connectsdk_service_capability_listeners_ResponseListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.Capability.IPlaylistControl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p0 = (global::Com.Connectsdk.Service.Capability.Listeners.IResponseListener) global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.Capability.Listeners.IResponseListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Previous (p0);
		}

		/// <summary>
		/// Mirrors Next with only the Java method name changed; both use the same descriptor and
		/// keep separate cached IDs.
		/// </summary>
		public unsafe void Previous (global::Com.Connectsdk.Service.Capability.Listeners.IResponseListener p0)
		{
			if (id_previous_Lcom_connectsdk_service_capability_listeners_ResponseListener_ == IntPtr.Zero)
				id_previous_Lcom_connectsdk_service_capability_listeners_ResponseListener_ = JNIEnv.GetMethodID (class_ref, "previous", "(Lcom/connectsdk/service/capability/listeners/ResponseListener;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_previous_Lcom_connectsdk_service_capability_listeners_ResponseListener_, __args);
		}

		static Delegate GetSetPlayMode_Lcom_connectsdk_service_capability_PlaylistControl_PlayMode_Lcom_connectsdk_service_capability_listeners_ResponseListener_Handler ()
		{
			if (cb_setPlayMode_Lcom_connectsdk_service_capability_PlaylistControl_PlayMode_Lcom_connectsdk_service_capability_listeners_ResponseListener_ == null)
				cb_setPlayMode_Lcom_connectsdk_service_capability_PlaylistControl_PlayMode_Lcom_connectsdk_service_capability_listeners_ResponseListener_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLL_V (n_SetPlayMode_Lcom_connectsdk_service_capability_PlaylistControl_PlayMode_Lcom_connectsdk_service_capability_listeners_ResponseListener_));
			return cb_setPlayMode_Lcom_connectsdk_service_capability_PlaylistControl_PlayMode_Lcom_connectsdk_service_capability_listeners_ResponseListener_;
		}

		/// <summary>
		/// The play mode arrives from Java as an object reference and is wrapped as
		/// PlaylistControlPlayMode before the managed SetPlayMode runs. The reference of neither
		/// argument is taken over.
		/// </summary>
		static void n_SetPlayMode_Lcom_connectsdk_service_capability_PlaylistControl_PlayMode_Lcom_connectsdk_service_capability_listeners_ResponseListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.Capability.IPlaylistControl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p0 = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.Capability.PlaylistControlPlayMode> (native_p0, JniHandleOwnership.DoNotTransfer);
			var p1 = (global::Com.Connectsdk.Service.Capability.Listeners.IResponseListener) global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.Capability.Listeners.IResponseListener> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.SetPlayMode (p0, p1);
		}

		/// <summary>
		/// Both arguments are reference types here, so each slot follows the null-to-zero-handle
		/// rule; a null p0 hands Java a null PlayMode.
		/// </summary>
		public unsafe void SetPlayMode (global::Com.Connectsdk.Service.Capability.PlaylistControlPlayMode p0, global::Com.Connectsdk.Service.Capability.Listeners.IResponseListener p1)
		{
			if (id_setPlayMode_Lcom_connectsdk_service_capability_PlaylistControl_PlayMode_Lcom_connectsdk_service_capability_listeners_ResponseListener_ == IntPtr.Zero)
				id_setPlayMode_Lcom_connectsdk_service_capability_PlaylistControl_PlayMode_Lcom_connectsdk_service_capability_listeners_ResponseListener_ = JNIEnv.GetMethodID (class_ref, "setPlayMode", "(Lcom/connectsdk/service/capability/PlaylistControl$PlayMode;Lcom/connectsdk/service/capability/listeners/ResponseListener;)V");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			__args [1] = new JValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_setPlayMode_Lcom_connectsdk_service_capability_PlaylistControl_PlayMode_Lcom_connectsdk_service_capability_listeners_ResponseListener_, __args);
		}

		/// <summary>
		/// Describes the Java interface to the peer machinery; java_class_ref and JniPeerMembers
		/// both read from this instance.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/connectsdk/service/capability/PlaylistControl", typeof (IPlaylistControlInvoker));
	}
}
