/*
 * Wraps a Java object that implements MediaPlayer$LaunchListener, so that managed code can call
 * its onSuccess and onError through Android JNI, and also lets Java calls reach a managed
 * implementation. The constructor first checks that the handle really is an instance of the Java
 * interface. It then holds a global reference to the object's runtime class, which later method-ID
 * lookups use and Dispose frees. Outgoing calls look up each Java method ID once per instance and
 * pass their single argument in a stack-allocated array. The incoming path runs from a cached
 * static delegate to a static n_ method, which finds the managed peers for the receiver and the
 * argument and calls the managed interface method.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Connectsdk.Service.Capability {
	[global::Android.Runtime.Register ("com/connectsdk/service/capability/MediaPlayer$LaunchListener", DoNotGenerateAcw=true)]
	internal class IMediaPlayerLaunchListenerInvoker : global::Java.Lang.Object, IMediaPlayerLaunchListener, global::Com.Connectsdk.Service.Capability.Listeners.IErrorListener {

		/// <summary>
		/// Shared by every instance; it is keyed by the interface's JNI name and supplies the
		/// interface class that Validate checks against.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/connectsdk/service/capability/MediaPlayer$LaunchListener", typeof (IMediaPlayerLaunchListenerInvoker));

		/// <summary>
		/// Global reference to the wrapped object's concrete class, not to the interface; it is set
		/// in the constructor and is IntPtr.Zero after Dispose.
		/// </summary>
		IntPtr class_ref;

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Handle of the interface class itself; only Validate uses it.
		/// </summary>
		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// Returns the concrete class from the constructor, so lookups resolve against the
			// object's actual type.
			get { return class_ref; }
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "IDE0060:Remove unused parameter", Justification = "Generator seems to generate this function for consistency for all methods even if it isn't used in some. Suppress the warning instead of complicating the generator.")]
		public static IMediaPlayerLaunchListener? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			// Returns the existing managed peer for the handle or creates one; transfer decides
			// whether that peer takes over the JNI reference.
			return global::Java.Lang.Object.GetObject<Com.Connectsdk.Service.Capability.IMediaPlayerLaunchListener> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// Runs inside the base-constructor argument, so a handle of the wrong type throws
			// before any peer is bound to it; the message names the object's real class.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.connectsdk.service.capability.MediaPlayer.LaunchListener"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// The zero check and the reset make a repeated Dispose a no-op instead of deleting the
			// same global reference twice.
			if (class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (class_ref);
			class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IMediaPlayerLaunchListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference, which is valid only in the current JNI
			// frame, so it is promoted to a global one and the local one is freed at once.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Static and null until the first handler request; after that, every instance reuses it.
		/// </summary>
		static Delegate? cb_onSuccess_Lcom_connectsdk_service_capability_MediaPlayer_MediaLaunchObject_;
#pragma warning disable 0169
		static Delegate GetOnSuccess_Lcom_connectsdk_service_capability_MediaPlayer_MediaLaunchObject_Handler ()
		{
			if (cb_onSuccess_Lcom_connectsdk_service_capability_MediaPlayer_MediaLaunchObject_ == null)
				cb_onSuccess_Lcom_connectsdk_service_capability_MediaPlayer_MediaLaunchObject_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnSuccess_Lcom_connectsdk_service_capability_MediaPlayer_MediaLaunchObject_);
			return cb_onSuccess_Lcom_connectsdk_service_capability_MediaPlayer_MediaLaunchObject_;
		}

		static void n_OnSuccess_Lcom_connectsdk_service_capability_MediaPlayer_MediaLaunchObject_ (IntPtr jnienv, IntPtr native__this, IntPtr native_mediaLaunchObject)
		{
			// DoNotTransfer because the caller still owns these references; the receiver is
			// asserted non-null.
			global::Com.Connectsdk.Service.Capability.IMediaPlayerLaunchListener __this = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.Capability.IMediaPlayerLaunchListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// A Java null argument yields a null peer, which is passed on unchanged despite the
			// non-null parameter type.
			global::Com.Connectsdk.Service.Capability.MediaPlayerMediaLaunchObject? mediaLaunchObject = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.Capability.MediaPlayerMediaLaunchObject> (native_mediaLaunchObject, JniHandleOwnership.DoNotTransfer);
			__this.OnSuccess (mediaLaunchObject!);
		}
#pragma warning restore 0169

		/// <summary>
		/// Per-instance method ID cache; it stays zero until the first OnSuccess call.
		/// </summary>
		IntPtr id_onSuccess_Lcom_connectsdk_service_capability_MediaPlayer_MediaLaunchObject_;
		public unsafe void OnSuccess (global::Com.Connectsdk.Service.Capability.MediaPlayerMediaLaunchObject mediaLaunchObject)
		{
			if (id_onSuccess_Lcom_connectsdk_service_capability_MediaPlayer_MediaLaunchObject_ == IntPtr.Zero)
				id_onSuccess_Lcom_connectsdk_service_capability_MediaPlayer_MediaLaunchObject_ = JNIEnv.GetMethodID (class_ref, "onSuccess", "(Lcom/connectsdk/service/capability/MediaPlayer$MediaLaunchObject;)V");
			// One slot is enough for the single argument; the array lives only for this call.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (mediaLaunchObject);
			JNIEnv.CallVoidMethod  (Handle, id_onSuccess_Lcom_connectsdk_service_capability_MediaPlayer_MediaLaunchObject_, __args);
		}

		static Delegate? cb_onError_Lcom_connectsdk_service_command_ServiceCommandError_;
#pragma warning disable 0169
		static Delegate GetOnError_Lcom_connectsdk_service_command_ServiceCommandError_Handler ()
		{
			if (cb_onError_Lcom_connectsdk_service_command_ServiceCommandError_ == null)
				cb_onError_Lcom_connectsdk_service_command_ServiceCommandError_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnError_Lcom_connectsdk_service_command_ServiceCommandError_);
			// Created on first request and then reused, just as the onSuccess handler is.
			return cb_onError_Lcom_connectsdk_service_command_ServiceCommandError_;
		}

		static void n_OnError_Lcom_connectsdk_service_command_ServiceCommandError_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Connectsdk.Service.Capability.IMediaPlayerLaunchListener __this = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.Capability.IMediaPlayerLaunchListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Connectsdk.Service.Command.ServiceCommandError? p0 = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.Command.ServiceCommandError> (native_p0, JniHandleOwnership.DoNotTransfer);
			// As on the success path, the error peer is not owned, and a Java null reaches OnError
			// as null.
			__this.OnError (p0!);
		}
#pragma warning restore 0169

		IntPtr id_onError_Lcom_connectsdk_service_command_ServiceCommandError_;
		public unsafe void OnError (global::Com.Connectsdk.Service.Command.ServiceCommandError p0)
		{
			if (id_onError_Lcom_connectsdk_service_command_ServiceCommandError_ == IntPtr.Zero)
				id_onError_Lcom_connectsdk_service_command_ServiceCommandError_ = JNIEnv.GetMethodID (class_ref, "onError", "(Lcom/connectsdk/service/command/ServiceCommandError;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod  (Handle, id_onError_Lcom_connectsdk_service_command_ServiceCommandError_, __args);
		}

	}
}
