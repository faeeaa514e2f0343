/*
 * Wraps a Java object that implements MediaPlayer$MediaInfoListener, so that managed code can
 * deliver a MediaInfo result or a ServiceCommandError to it over Android JNI. It also provides the
 * reverse bridge, through which Java calls reach a managed implementation. Construction rejects
 * handles that are not instances of the listener interface, then keeps a global reference to the
 * object's own class until Dispose. Each call into Java lazily resolves and caches its method ID
 * on that class, while each call from Java goes through a cached static delegate into a static
 * method that looks up the managed peers without taking ownership of the references.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Com.Connectsdk.Core;

namespace Com.Connectsdk.Service.Capability {
	[global::Android.Runtime.Register ("com/connectsdk/service/capability/MediaPlayer$MediaInfoListener", DoNotGenerateAcw=true)]
	internal class IMediaPlayerMediaInfoListenerInvoker : global::Java.Lang.Object, IMediaPlayerMediaInfoListener, global::Com.Connectsdk.Service.Capability.Listeners.IErrorListener {

		/// <summary>
		/// Peer members for the listener interface; all instances share them.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/connectsdk/service/capability/MediaPlayer$MediaInfoListener", typeof (IMediaPlayerMediaInfoListenerInvoker));

		/// <summary>
		/// Owned global reference to the runtime class; Dispose releases it and sets it back to
		/// zero.
		/// </summary>
		IntPtr class_ref;

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		static IntPtr java_class_ref {
			// Interface class handle, which is used only for the instance-of check.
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
			// The concrete class, not the interface class, is the one reported here.
			get { return class_ref; }
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "IDE0060:Remove unused parameter", Justification = "Generator seems to generate this function for consistency for all methods even if it isn't used in some. Suppress the warning instead of complicating the generator.")]
		public static IMediaPlayerMediaInfoListener? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			// The transfer argument is passed straight through and decides whether the returned
			// peer owns the handle.
			return global::Java.Lang.Object.GetObject<Com.Connectsdk.Service.Capability.IMediaPlayerMediaInfoListener> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// Checked before the base constructor binds the handle, so a mismatched object never
			// gets a peer; instead, InvalidCastException names both types.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.connectsdk.service.capability.MediaPlayer.MediaInfoListener"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Guards against a second DeleteGlobalRef if Dispose runs again.
			if (class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (class_ref);
			class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IMediaPlayerMediaInfoListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// The class reference starts out local; it is copied to a global reference that can
			// outlive this call, and the local copy is released immediately.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Cached static delegate; it is shared across instances once it has been created.
		/// </summary>
		static Delegate? cb_onSuccess_Lcom_connectsdk_core_MediaInfo_;
#pragma warning disable 0169
		static Delegate GetOnSuccess_Lcom_connectsdk_core_MediaInfo_Handler ()
		{
			if (cb_onSuccess_Lcom_connectsdk_core_MediaInfo_ == null)
				cb_onSuccess_Lcom_connectsdk_core_MediaInfo_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnSuccess_Lcom_connectsdk_core_MediaInfo_);
			return cb_onSuccess_Lcom_connectsdk_core_MediaInfo_;
		}

		static void n_OnSuccess_Lcom_connectsdk_core_MediaInfo_ (IntPtr jnienv, IntPtr native__this, IntPtr native_mediaInfo)
		{
			// Neither reference is owned here, hence DoNotTransfer; the receiver must already map
			// to a managed listener.
			global::Com.Connectsdk.Service.Capability.IMediaPlayerMediaInfoListener __this = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.Capability.IMediaPlayerMediaInfoListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The MediaInfo peer can be null when Java passes null, and it is forwarded as it is.
			global::Com.Connectsdk.Core.MediaInfo? mediaInfo = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Core.MediaInfo> (native_mediaInfo, JniHandleOwnership.DoNotTransfer);
			__this.OnSuccess (mediaInfo!);
		}
#pragma warning restore 0169

		/// <summary>
		/// Zero until the first OnSuccess call, after which the resolved ID is reused.
		/// </summary>
		IntPtr id_onSuccess_Lcom_connectsdk_core_MediaInfo_;
		public unsafe void OnSuccess (global::Com.Connectsdk.Core.MediaInfo mediaInfo)
		{
			if (id_onSuccess_Lcom_connectsdk_core_MediaInfo_ == IntPtr.Zero)
				id_onSuccess_Lcom_connectsdk_core_MediaInfo_ = JNIEnv.GetMethodID (class_ref, "onSuccess", "(Lcom/connectsdk/core/MediaInfo;)V");
			// A single stack slot holds the MediaInfo argument for this call only.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (mediaInfo);
			JNIEnv.CallVoidMethod  (Handle, id_onSuccess_Lcom_connectsdk_core_MediaInfo_, __args);
		}

		static Delegate? cb_onError_Lcom_connectsdk_service_command_ServiceCommandError_;
#pragma warning disable 0169
		static Delegate GetOnError_Lcom_connectsdk_service_command_ServiceCommandError_Handler ()
		{
			if (cb_onError_Lcom_connectsdk_service_command_ServiceCommandError_ == null)
				cb_onError_Lcom_connectsdk_service_command_ServiceCommandError_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnError_Lcom_connectsdk_service_command_ServiceCommandError_);
			// Lazily built and then reused, the same as the onSuccess delegate.
			return cb_onError_Lcom_connectsdk_service_command_ServiceCommandError_;
		}

		static void n_OnError_Lcom_connectsdk_service_command_ServiceCommandError_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Connectsdk.Service.Capability.IMediaPlayerMediaInfoListener __this = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.Capability.IMediaPlayerMediaInfoListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Connectsdk.Service.Command.ServiceCommandError? p0 = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.Command.ServiceCommandError> (native_p0, JniHandleOwnership.DoNotTransfer);
			// A Java null error object reaches OnError as null.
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
