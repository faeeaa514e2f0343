/*
 * Bridges the Java play state listener interface and managed code in both directions. A Java
 * object that implements the interface is wrapped here so managed callers can invoke its onSuccess
 * and onError. Each of those resolves its JNI method ID against the object's runtime class on
 * first use. In the other direction, Java calls on a managed implementation land in the static n_
 * methods, reached through delegates built lazily by the Get…Handler methods; these resolve both
 * handles to managed objects and forward the call. The class reference taken in the constructor
 * lives until Dispose.
 */
using System;
using Android.Runtime;
using Android.Views;
using Java.Interop;

namespace Com.Connectsdk.Service.Capability {
	[Register ("com/connectsdk/service/capability/MediaControl$PlayStateListener", DoNotGenerateAcw=true)]
	internal class IMediaControlPlayStateListenerInvoker : Java.Lang.Object, global::Com.Connectsdk.Service.Capability.IMediaControlPlayStateListener {
		/// <summary>
		/// Global class reference owned by this wrapper; it is zero after Dispose.
		/// </summary>
		IntPtr class_ref;

		static global::System.Delegate cb_onSuccess_Lcom_connectsdk_service_capability_MediaControl_PlayStateStatus_;
#pragma warning disable 0169
		/// <summary>
		/// Builds the delegate for the success entry point on the first request and reuses it
		/// afterwards, so every call returns the same delegate.
		/// </summary>
		static Delegate GetOnSuccess_Lcom_connectsdk_service_capability_MediaControl_PlayStateStatus_Handler ()
		{
			if (cb_onSuccess_Lcom_connectsdk_service_capability_MediaControl_PlayStateStatus_ == null)
				cb_onSuccess_Lcom_connectsdk_service_capability_MediaControl_PlayStateStatus_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnSuccess_Lcom_connectsdk_service_capability_MediaControl_PlayStateStatus_);
			return cb_onSuccess_Lcom_connectsdk_service_capability_MediaControl_PlayStateStatus_;
		}

		/// <summary>
		/// Called from Java with borrowed JNI handles. The listener is looked up as its managed
		/// peer, and the play state is wrapped without taking ownership; a null state arrives as
		/// null.
		/// </summary>
		static void n_OnSuccess_Lcom_connectsdk_service_capability_MediaControl_PlayStateStatus_ (IntPtr jnienv, IntPtr native__this, IntPtr native_playStateStatus)
		{
			global::Com.Connectsdk.Service.Capability.IMediaControlPlayStateListener __this = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.Capability.IMediaControlPlayStateListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Connectsdk.Service.Capability.MediaControlPlayStateStatus? playStateStatus = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.Capability.MediaControlPlayStateStatus> (native_playStateStatus, JniHandleOwnership.DoNotTransfer);
			__this.OnSuccess (playStateStatus);
		}
#pragma warning restore 0169

		/// <summary>
		/// Per-instance cache of the onSuccess method ID; it stays zero until the first call.
		/// </summary>
		IntPtr id_onSuccess_Lcom_connectsdk_service_capability_MediaControl_PlayStateStatus_;
		public unsafe void OnSuccess (global::Com.Connectsdk.Service.Capability.MediaControlPlayStateStatus? playStateStatus)
		{
			// The lookup runs against class_ref, the concrete class, and the signature must name
			// PlayStateStatus exactly.
			if (id_onSuccess_Lcom_connectsdk_service_capability_MediaControl_PlayStateStatus_ == IntPtr.Zero)
				id_onSuccess_Lcom_connectsdk_service_capability_MediaControl_PlayStateStatus_ = JNIEnv.GetMethodID (class_ref, "onSuccess", "(Lcom/connectsdk/service/capability/MediaControl$PlayStateStatus;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (playStateStatus);
			// Makes a virtual call on the wrapped object's handle, so the Java object's own
			// onSuccess runs.
			JNIEnv.CallVoidMethod (Handle, id_onSuccess_Lcom_connectsdk_service_capability_MediaControl_PlayStateStatus_, __args);
		}

		static global::System.Delegate cb_onError_Lcom_connectsdk_service_command_ServiceCommandError_;
#pragma warning disable 0169
		/// <summary>
		/// Lazily built and cached delegate for the error entry point.
		/// </summary>
		static Delegate GetOnError_Lcom_connectsdk_service_command_ServiceCommandError_Handler ()
		{
			if (cb_onError_Lcom_connectsdk_service_command_ServiceCommandError_ == null)
				cb_onError_Lcom_connectsdk_service_command_ServiceCommandError_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnError_Lcom_connectsdk_service_command_ServiceCommandError_);
			return cb_onError_Lcom_connectsdk_service_command_ServiceCommandError_;
		}

		/// <summary>
		/// Java-to-managed path for onError. The error argument may be null and is not owned by
		/// this method.
		/// </summary>
		static void n_OnError_Lcom_connectsdk_service_command_ServiceCommandError_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Connectsdk.Service.Capability.IMediaControlPlayStateListener __this = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.Capability.IMediaControlPlayStateListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Connectsdk.Service.Command.ServiceCommandError? p0 = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.Command.ServiceCommandError> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnError (p0);
		}
#pragma warning restore 0169

		IntPtr id_onError_Lcom_connectsdk_service_command_ServiceCommandError_;
		public unsafe void OnError (global::Com.Connectsdk.Service.Command.ServiceCommandError? p0)
		{
			// onError keeps its own cached method ID, separate from the one used by onSuccess.
			if (id_onError_Lcom_connectsdk_service_command_ServiceCommandError_ == IntPtr.Zero)
				id_onError_Lcom_connectsdk_service_command_ServiceCommandError_ = JNIEnv.GetMethodID (class_ref, "onError", "(Lcom/connectsdk/service/command/ServiceCommandError;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (Handle, id_onError_Lcom_connectsdk_service_command_ServiceCommandError_, __args);
		}

		/// <summary>
		/// Peer members for the interface type, used for the interface class handle and for
		/// ThresholdType.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/connectsdk/service/capability/MediaControl$PlayStateListener", typeof (IMediaControlPlayStateListenerInvoker));

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// The interface class handle, read here only by Validate.
		/// </summary>
		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public static new global::Com.Connectsdk.Service.Capability.IMediaControlPlayStateListener? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.Capability.IMediaControlPlayStateListener> (handle, transfer);
		}

		/// <summary>
		/// Called before the base constructor stores the handle, so an object that does not
		/// implement the interface never gets wrapped. The error message names the object's actual
		/// Java class.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.connectsdk.service.capability.MediaControl.PlayStateListener"));
			return handle;
		}

		/// <summary>
		/// Frees the global class reference exactly once, then lets the base release the object
		/// handle.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// The object's class is fetched as a local reference and kept as a global one, because
		/// local references are freed when the native frame returns. The local copy is deleted
		/// right away.
		/// </summary>
		public IMediaControlPlayStateListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}
	}
}
