/*
 * Lets managed code call a Java object that implements the media data listener, and lets Java call
 * into a managed implementation of the same listener. Managed callers go through OnSuccess and
 * OnError, which look up a JNI method ID on the object's own class once, cache it, and invoke it
 * with one argument. Calls from Java land in the static n_ methods, which the runtime reaches
 * through delegates that the Get…Handler methods build once and cache. The constructor checks the
 * handle and keeps a global reference to the object's class, which both method ID lookups use and
 * Dispose releases.
 */
using System;
using Android.Runtime;
using Android.Views;
using Java.Interop;

namespace Com.Connectsdk.Service.Capability {
	[Register ("com/connectsdk/service/capability/MediaControl$MediaDataListener", DoNotGenerateAcw=true)]
	internal class IMediaControlMediaDataListenerInvoker : Java.Lang.Object, global::Com.Connectsdk.Service.Capability.IMediaControlMediaDataListener {
		/// <summary>
		/// Global reference to the wrapped object's runtime class. It is set in the constructor,
		/// read by the method ID lookups and ThresholdClass, and reset to zero in Dispose.
		/// </summary>
		IntPtr class_ref;

		static global::System.Delegate cb_onSuccess_Lcom_connectsdk_service_capability_MediaControl_MediaData_;
#pragma warning disable 0169
		/// <summary>
		/// Creates the native-callable delegate for the success entry point on the first request
		/// and returns that same cached delegate on every later request.
		/// </summary>
		static Delegate GetOnSuccess_Lcom_connectsdk_service_capability_MediaControl_MediaData_Handler ()
		{
			if (cb_onSuccess_Lcom_connectsdk_service_capability_MediaControl_MediaData_ == null)
				cb_onSuccess_Lcom_connectsdk_service_capability_MediaControl_MediaData_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnSuccess_Lcom_connectsdk_service_capability_MediaControl_MediaData_);
			return cb_onSuccess_Lcom_connectsdk_service_capability_MediaControl_MediaData_;
		}

		/// <summary>
		/// Entry point for Java calling onSuccess on a managed listener. Both handles are borrowed
		/// (DoNotTransfer), so neither is freed here, and a null mediaData reference arrives as
		/// null before the call is forwarded to the managed OnSuccess.
		/// </summary>
		static void n_OnSuccess_Lcom_connectsdk_service_capability_MediaControl_MediaData_ (IntPtr jnienv, IntPtr native__this, IntPtr native_mediaData)
		{
			global::Com.Connectsdk.Service.Capability.IMediaControlMediaDataListener __this = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.Capability.IMediaControlMediaDataListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Connectsdk.Service.Capability.MediaControlMediaData? mediaData = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.Capability.MediaControlMediaData> (native_mediaData, JniHandleOwnership.DoNotTransfer);
			__this.OnSuccess (mediaData);
		}
#pragma warning restore 0169

		/// <summary>
		/// IntPtr.Zero means the method ID has not been looked up yet for this instance.
		/// </summary>
		IntPtr id_onSuccess_Lcom_connectsdk_service_capability_MediaControl_MediaData_;
		/// <summary>
		/// The signature string must match the Java method exactly, or the method ID lookup fails.
		/// </summary>
		public unsafe void OnSuccess (global::Com.Connectsdk.Service.Capability.MediaControlMediaData? mediaData)
		{
			if (id_onSuccess_Lcom_connectsdk_service_capability_MediaControl_MediaData_ == IntPtr.Zero)
				id_onSuccess_Lcom_connectsdk_service_capability_MediaControl_MediaData_ = JNIEnv.GetMethodID (class_ref, "onSuccess", "(Lcom/connectsdk/service/capability/MediaControl$MediaData;)V");
			// One-slot argument buffer on the stack; a null mediaData is passed to Java as a null
			// reference.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (mediaData);
			JNIEnv.CallVoidMethod (Handle, id_onSuccess_Lcom_connectsdk_service_capability_MediaControl_MediaData_, __args);
		}

		static global::System.Delegate cb_onError_Lcom_connectsdk_service_command_ServiceCommandError_;
#pragma warning disable 0169
		static Delegate GetOnError_Lcom_connectsdk_service_command_ServiceCommandError_Handler ()
		{
			if (cb_onError_Lcom_connectsdk_service_command_ServiceCommandError_ == null)
				cb_onError_Lcom_connectsdk_service_command_ServiceCommandError_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnError_Lcom_connectsdk_service_command_ServiceCommandError_);
			return cb_onError_Lcom_connectsdk_service_command_ServiceCommandError_;
		}

		/// <summary>
		/// Follows the same path as the success entry point, for Java calling onError. The error
		/// wrapper is not owned here and may be null.
		/// </summary>
		static void n_OnError_Lcom_connectsdk_service_command_ServiceCommandError_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Connectsdk.Service.Capability.IMediaControlMediaDataListener __this = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.Capability.IMediaControlMediaDataListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Connectsdk.Service.Command.ServiceCommandError? p0 = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.Command.ServiceCommandError> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnError (p0);
		}
#pragma warning restore 0169

		IntPtr id_onError_Lcom_connectsdk_service_command_ServiceCommandError_;
		/// <summary>
		/// The first call resolves onError's method ID against class_ref and caches it; later calls
		/// reuse the cached ID.
		/// </summary>
		public unsafe void OnError (global::Com.Connectsdk.Service.Command.ServiceCommandError? p0)
		{
			if (id_onError_Lcom_connectsdk_service_command_ServiceCommandError_ == IntPtr.Zero)
				id_onError_Lcom_connectsdk_service_command_ServiceCommandError_ = JNIEnv.GetMethodID (class_ref, "onError", "(Lcom/connectsdk/service/command/ServiceCommandError;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (Handle, id_onError_Lcom_connectsdk_service_command_ServiceCommandError_, __args);
		}

		/// <summary>
		/// Describes the Java interface type rather than the object's concrete class;
		/// java_class_ref and ThresholdType both read from it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/connectsdk/service/capability/MediaControl$MediaDataListener", typeof (IMediaControlMediaDataListenerInvoker));

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			// The concrete class held in class_ref, not the interface class described by _members.
			get { return class_ref; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Handle of the interface class itself, which Validate checks instances against.
		/// </summary>
		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Hides the inherited GetObject so that callers get back the listener interface type.
		/// Ownership of the handle follows transfer.
		/// </summary>
		public static new global::Com.Connectsdk.Service.Capability.IMediaControlMediaDataListener? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.Capability.IMediaControlMediaDataListener> (handle, transfer);
		}

		/// <summary>
		/// Runs as the base constructor's argument, so an object that does not implement the
		/// interface is rejected before this wrapper takes its handle. The InvalidCastException
		/// names the object's actual class.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.connectsdk.service.capability.MediaControl.MediaDataListener"));
			return handle;
		}

		/// <summary>
		/// Releases the class reference before the base releases the instance handle. Zeroing the
		/// field makes a second Dispose skip the delete.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// GetObjectClass returns a local reference that lasts only for the current native frame.
		/// It is promoted to a global reference kept for the wrapper's lifetime, and the local
		/// reference is deleted at once.
		/// </summary>
		public IMediaControlMediaDataListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}
	}
}
