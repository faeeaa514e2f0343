/*
 * Bridges the Java ConnectableDeviceListener interface and the managed IConnectableDeviceListener
 * in both directions. IConnectableDeviceListenerInvoker wraps an existing Java object: each
 * managed call looks up its Java method ID on first use, packs the arguments into a JValue array
 * and calls through JNI. The static n_ methods go the other way, turning raw JNI handles from Java
 * into managed objects and forwarding them to the managed listener.
 * IConnectableDeviceListenerImplementor is a Java-visible object whose callbacks raise public
 * EventHandler fields, passing the stored sender and a new EventArgs object on each call.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Com.Connectsdk.Device {
	/// <summary>
	/// <para>Delegate object for listening the device's ready/pairing/connect/disconnect events.  </para>
	/// </summary>
	/// <java-name>
	/// com/connectsdk/device/ConnectableDeviceListener
	/// </java-name>
	[global::Android.Runtime.Register ("com/connectsdk/device/ConnectableDeviceListener", DoNotGenerateAcw=true)]
	internal class IConnectableDeviceListenerInvoker : global::Java.Lang.Object, global::Com.Connectsdk.Device.IConnectableDeviceListener {
		/// <summary>
		/// Peer member data for the Java interface, keyed to this invoker type; java_class_ref,
		/// JniPeerMembers and ThresholdType all read from this one static instance.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/connectsdk/device/ConnectableDeviceListener", typeof (IConnectableDeviceListenerInvoker));

		/// <summary>
		/// Global reference to the concrete runtime class of the wrapped object, not the interface;
		/// the method IDs below are looked up against it. It is created in the constructor and
		/// released in Dispose.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Handle of the interface's Java class, which Validate uses to check that a wrapped object
		/// really implements the interface.
		/// </summary>
		static IntPtr java_class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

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
		/// Returns the managed listener for a raw handle; transfer decides whether the managed side
		/// takes over the JNI reference or leaves it with the caller.
		/// </summary>
		public static global::Com.Connectsdk.Device.IConnectableDeviceListener GetObject (global::System.IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Device.IConnectableDeviceListener> (handle, transfer);
		}

		/// <summary>
		/// Runs inside the constructor's base initializer, so a handle that is not an instance of
		/// the interface is rejected before the base class takes ownership of it. The exception
		/// message names the object's actual Java class.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!global::Android.Runtime.JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new global::System.InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
					global::Android.Runtime.JNIEnv.GetClassNameFromInstance (handle), "com.connectsdk.device.ConnectableDeviceListener"));
			return handle;
		}

		/// <summary>
		/// Deletes the global class reference at most once: zeroing it means a second Dispose skips
		/// the delete. Only then does the base class release the object itself.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				global::Android.Runtime.JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IConnectableDeviceListenerInvoker (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference that is valid only for the current JNI
			// frame, so it is promoted to a global reference for the life of this object. The
			// local one is then deleted so it does not take up a slot in the local reference
			// table.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Cached delegate for Java-to-managed onCapabilityUpdated calls; it stays null until the
		/// handler getter below first runs.
		/// </summary>
		static Delegate cb_onCapabilityUpdated_Lcom_connectsdk_device_ConnectableDevice_Ljava_util_List_Ljava_util_List_;

		/// <summary>
		/// Returns the cached delegate, building it from n_OnCapabilityUpdated on the first call.
		/// The same delegate is reused afterwards.
		/// </summary>
		static Delegate GetOnCapabilityUpdated_Lcom_connectsdk_device_ConnectableDevice_Ljava_util_List_Ljava_util_List_Handler ()
		{
			if (cb_onCapabilityUpdated_Lcom_connectsdk_device_ConnectableDevice_Ljava_util_List_Ljava_util_List_ == null)
				cb_onCapabilityUpdated_Lcom_connectsdk_device_ConnectableDevice_Ljava_util_List_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLL_V) n_OnCapabilityUpdated_Lcom_connectsdk_device_ConnectableDevice_Ljava_util_List_Ljava_util_List_);
			return cb_onCapabilityUpdated_Lcom_connectsdk_device_ConnectableDevice_Ljava_util_List_Ljava_util_List_;
		}

		/// <summary>
		/// Entry point for calls from Java. Every handle is read with DoNotTransfer, so the Java
		/// caller keeps ownership of its references. The two java.util.List arguments are wrapped
		/// as IList&lt;string&gt; through JavaList before the managed OnCapabilityUpdated is
		/// called.
		/// </summary>
		static void n_OnCapabilityUpdated_Lcom_connectsdk_device_ConnectableDevice_Ljava_util_List_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
		{
			// Resolves the managed listener that belongs to the Java object the call arrived on.
			global::Com.Connectsdk.Device.IConnectableDeviceListener __this = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Device.IConnectableDeviceListener> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::Com.Connectsdk.Device.ConnectableDevice p0 = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Device.ConnectableDevice> (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::System.Collections.Generic.IList<string> p1 = global::Android.Runtime.JavaList<string>.FromJniHandle (native_p1, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::System.Collections.Generic.IList<string> p2 = global::Android.Runtime.JavaList<string>.FromJniHandle (native_p2, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			__this.OnCapabilityUpdated (p0, p1, p2);
		}

		/// <summary>
		/// Method ID for onCapabilityUpdated. It stays IntPtr.Zero until the first managed call,
		/// and each later call reuses it.
		/// </summary>
		IntPtr id_onCapabilityUpdated_Lcom_connectsdk_device_ConnectableDevice_Ljava_util_List_Ljava_util_List_;
		/// <summary>
		/// Forwards a managed call to the wrapped Java object. The signature string has to match
		/// the Java method exactly, with one ConnectableDevice, two Lists and a void return, or the
		/// lookup fails.
		/// </summary>
		public unsafe void OnCapabilityUpdated (global::Com.Connectsdk.Device.ConnectableDevice p0, global::System.Collections.Generic.IList<string> p1, global::System.Collections.Generic.IList<string> p2)
		{
			if (id_onCapabilityUpdated_Lcom_connectsdk_device_ConnectableDevice_Ljava_util_List_Ljava_util_List_ == IntPtr.Zero)
				id_onCapabilityUpdated_Lcom_connectsdk_device_ConnectableDevice_Ljava_util_List_Ljava_util_List_ = JNIEnv.GetMethodID (class_ref, "onCapabilityUpdated", "(Lcom/connectsdk/device/ConnectableDevice;Ljava/util/List;Ljava/util/List;)V");
			// The managed lists are turned into local JNI references that this method owns. p0 is
			// already a Java object, so it goes into JValue directly.
			IntPtr native_p1 = global::Android.Runtime.JavaList<string>.ToLocalJniHandle (p1);
			IntPtr native_p2 = global::Android.Runtime.JavaList<string>.ToLocalJniHandle (p2);
			// The argument slots are filled in the order of the Java signature; putting them in a
			// different order would pass values to the wrong parameters.
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (native_p1);
			__args [2] = new JValue (native_p2);
			JNIEnv.CallVoidMethod  (Handle, id_onCapabilityUpdated_Lcom_connectsdk_device_ConnectableDevice_Ljava_util_List_Ljava_util_List_, __args);
			// The local list references are deleted only after the call returns, because Java
			// reads them during the call.
			JNIEnv.DeleteLocalRef (native_p1);
			JNIEnv.DeleteLocalRef (native_p2);
		}

		/// <summary>
		/// Cached delegate for Java-to-managed onConnectionFailed calls.
		/// </summary>
		static Delegate cb_onConnectionFailed_Lcom_connectsdk_device_ConnectableDevice_Lcom_connectsdk_service_command_ServiceCommandError_;

		/// <summary>
		/// Creates the onConnectionFailed delegate once and returns the cached one on every later
		/// call.
		/// </summary>
		static Delegate GetOnConnectionFailed_Lcom_connectsdk_device_ConnectableDevice_Lcom_connectsdk_service_command_ServiceCommandError_Handler ()
		{
			if (cb_onConnectionFailed_Lcom_connectsdk_device_ConnectableDevice_Lcom_connectsdk_service_command_ServiceCommandError_ == null)
				cb_onConnectionFailed_Lcom_connectsdk_device_ConnectableDevice_Lcom_connectsdk_service_command_ServiceCommandError_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_OnConnectionFailed_Lcom_connectsdk_device_ConnectableDevice_Lcom_connectsdk_service_command_ServiceCommandError_);
			return cb_onConnectionFailed_Lcom_connectsdk_device_ConnectableDevice_Lcom_connectsdk_service_command_ServiceCommandError_;
		}

		/// <summary>
		/// Wraps the device and the ServiceCommandError handles without taking ownership of them,
		/// then calls the managed listener.
		/// </summary>
		static void n_OnConnectionFailed_Lcom_connectsdk_device_ConnectableDevice_Lcom_connectsdk_service_command_ServiceCommandError_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Connectsdk.Device.IConnectableDeviceListener __this = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Device.IConnectableDeviceListener> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::Com.Connectsdk.Device.ConnectableDevice p0 = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Device.ConnectableDevice> (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::Com.Connectsdk.Service.Command.ServiceCommandError p1 = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.Command.ServiceCommandError> (native_p1, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			__this.OnConnectionFailed (p0, p1);
		}

		IntPtr id_onConnectionFailed_Lcom_connectsdk_device_ConnectableDevice_Lcom_connectsdk_service_command_ServiceCommandError_;
		/// <summary>
		/// Both arguments are Java objects, so no temporary local references are created and
		/// nothing has to be deleted after the call.
		/// </summary>
		public unsafe void OnConnectionFailed (global::Com.Connectsdk.Device.ConnectableDevice p0, global::Com.Connectsdk.Service.Command.ServiceCommandError p1)
		{
			if (id_onConnectionFailed_Lcom_connectsdk_device_ConnectableDevice_Lcom_connectsdk_service_command_ServiceCommandError_ == IntPtr.Zero)
				id_onConnectionFailed_Lcom_connectsdk_device_ConnectableDevice_Lcom_connectsdk_service_command_ServiceCommandError_ = JNIEnv.GetMethodID (class_ref, "onConnectionFailed", "(Lcom/connectsdk/device/ConnectableDevice;Lcom/connectsdk/service/command/ServiceCommandError;)V");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			JNIEnv.CallVoidMethod  (Handle, id_onConnectionFailed_Lcom_connectsdk_device_ConnectableDevice_Lcom_connectsdk_service_command_ServiceCommandError_, __args);
		}

		/// <summary>
		/// Cached delegate for Java-to-managed onDeviceDisconnected calls.
		/// </summary>
		static Delegate cb_onDeviceDisconnected_Lcom_connectsdk_device_ConnectableDevice_;

		/// <summary>
		/// Creates the onDeviceDisconnected delegate on first use and returns the same one
		/// afterwards.
		/// </summary>
		static Delegate GetOnDeviceDisconnected_Lcom_connectsdk_device_ConnectableDevice_Handler ()
		{
			if (cb_onDeviceDisconnected_Lcom_connectsdk_device_ConnectableDevice_ == null)
				cb_onDeviceDisconnected_Lcom_connectsdk_device_ConnectableDevice_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnDeviceDisconnected_Lcom_connectsdk_device_ConnectableDevice_);
			return cb_onDeviceDisconnected_Lcom_connectsdk_device_ConnectableDevice_;
		}

		/// <summary>
		/// Takes only the device handle and forwards it to the managed listener.
		/// </summary>
		static void n_OnDeviceDisconnected_Lcom_connectsdk_device_ConnectableDevice_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Connectsdk.Device.IConnectableDeviceListener __this = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Device.IConnectableDeviceListener> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::Com.Connectsdk.Device.ConnectableDevice p0 = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Device.ConnectableDevice> (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			__this.OnDeviceDisconnected (p0);
		}

		IntPtr id_onDeviceDisconnected_Lcom_connectsdk_device_ConnectableDevice_;
		/// <summary>
		/// Looks up the method ID on the first call, then passes the single device argument to
		/// Java.
		/// </summary>
		public unsafe void OnDeviceDisconnected (global::Com.Connectsdk.Device.ConnectableDevice p0)
		{
			if (id_onDeviceDisconnected_Lcom_connectsdk_device_ConnectableDevice_ == IntPtr.Zero)
				id_onDeviceDisconnected_Lcom_connectsdk_device_ConnectableDevice_ = JNIEnv.GetMethodID (class_ref, "onDeviceDisconnected", "(Lcom/connectsdk/device/ConnectableDevice;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod  (Handle, id_onDeviceDisconnected_Lcom_connectsdk_device_ConnectableDevice_, __args);
		}

		/// <summary>
		/// Cached delegate for Java-to-managed onDeviceReady calls.
		/// </summary>
		static Delegate cb_onDeviceReady_Lcom_connectsdk_device_ConnectableDevice_;

		/// <summary>
		/// Creates the onDeviceReady delegate on first use and reuses it afterwards.
		/// </summary>
		static Delegate GetOnDeviceReady_Lcom_connectsdk_device_ConnectableDevice_Handler ()
		{
			if (cb_onDeviceReady_Lcom_connectsdk_device_ConnectableDevice_ == null)
				cb_onDeviceReady_Lcom_connectsdk_device_ConnectableDevice_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnDeviceReady_Lcom_connectsdk_device_ConnectableDevice_);
			return cb_onDeviceReady_Lcom_connectsdk_device_ConnectableDevice_;
		}

		/// <summary>
		/// Wraps the device handle without taking ownership and calls the managed OnDeviceReady.
		/// </summary>
		static void n_OnDeviceReady_Lcom_connectsdk_device_ConnectableDevice_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Connectsdk.Device.IConnectableDeviceListener __this = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Device.IConnectableDeviceListener> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::Com.Connectsdk.Device.ConnectableDevice p0 = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Device.ConnectableDevice> (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			__this.OnDeviceReady (p0);
		}

		IntPtr id_onDeviceReady_Lcom_connectsdk_device_ConnectableDevice_;
		/// <summary>
		/// Looks up the method ID once, then passes the device to the Java onDeviceReady.
		/// </summary>
		public unsafe void OnDeviceReady (global::Com.Connectsdk.Device.ConnectableDevice p0)
		{
			if (id_onDeviceReady_Lcom_connectsdk_device_ConnectableDevice_ == IntPtr.Zero)
				id_onDeviceReady_Lcom_connectsdk_device_ConnectableDevice_ = JNIEnv.GetMethodID (class_ref, "onDeviceReady", "(Lcom/connectsdk/device/ConnectableDevice;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod  (Handle, id_onDeviceReady_Lcom_connectsdk_device_ConnectableDevice_, __args);
		}

		/// <summary>
		/// Cached delegate for Java-to-managed onPairingRequired calls.
		/// </summary>
		static Delegate cb_onPairingRequired_Lcom_connectsdk_device_ConnectableDevice_Lcom_connectsdk_service_DeviceService_Lcom_connectsdk_service_DeviceService_PairingType_;

		/// <summary>
		/// Creates the onPairingRequired delegate on first use and reuses it afterwards.
		/// </summary>
		static Delegate GetOnPairingRequired_Lcom_connectsdk_device_ConnectableDevice_Lcom_connectsdk_service_DeviceService_Lcom_connectsdk_service_DeviceService_PairingType_Handler ()
		{
			if (cb_onPairingRequired_Lcom_connectsdk_device_ConnectableDevice_Lcom_connectsdk_service_DeviceService_Lcom_connectsdk_service_DeviceService_PairingType_ == null)
				cb_onPairingRequired_Lcom_connectsdk_device_ConnectableDevice_Lcom_connectsdk_service_DeviceService_Lcom_connectsdk_service_DeviceService_PairingType_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLL_V) n_OnPairingRequired_Lcom_connectsdk_device_ConnectableDevice_Lcom_connectsdk_service_DeviceService_Lcom_connectsdk_service_DeviceService_PairingType_);
			return cb_onPairingRequired_Lcom_connectsdk_device_ConnectableDevice_Lcom_connectsdk_service_DeviceService_Lcom_connectsdk_service_DeviceService_PairingType_;
		}

		/// <summary>
		/// Wraps the device, the service and the pairing type, which is itself a Java object, and
		/// forwards all three to the managed listener.
		/// </summary>
		static void n_OnPairingRequired_Lcom_connectsdk_device_ConnectableDevice_Lcom_connectsdk_service_DeviceService_Lcom_connectsdk_service_DeviceService_PairingType_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
		{
			global::Com.Connectsdk.Device.IConnectableDeviceListener __this = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Device.IConnectableDeviceListener> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::Com.Connectsdk.Device.ConnectableDevice p0 = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Device.ConnectableDevice> (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::Com.Connectsdk.Service.DeviceService p1 = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.DeviceService> (native_p1, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::Com.Connectsdk.Service.DeviceService.PairingType p2 = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.DeviceService.PairingType> (native_p2, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			__this.OnPairingRequired (p0, p1, p2);
		}

		IntPtr id_onPairingRequired_Lcom_connectsdk_device_ConnectableDevice_Lcom_connectsdk_service_DeviceService_Lcom_connectsdk_service_DeviceService_PairingType_;
		/// <summary>
		/// The signature names the nested pairing type with "$", which is how JNI writes an inner
		/// class. All three arguments are Java objects, so no references need to be freed.
		/// </summary>
		public unsafe void OnPairingRequired (global::Com.Connectsdk.Device.ConnectableDevice p0, global::Com.Connectsdk.Service.DeviceService p1, global::Com.Connectsdk.Service.DeviceService.PairingType p2)
		{
			if (id_onPairingRequired_Lcom_connectsdk_device_ConnectableDevice_Lcom_connectsdk_service_DeviceService_Lcom_connectsdk_service_DeviceService_PairingType_ == IntPtr.Zero)
				id_onPairingRequired_Lcom_connectsdk_device_ConnectableDevice_Lcom_connectsdk_service_DeviceService_Lcom_connectsdk_service_DeviceService_PairingType_ = JNIEnv.GetMethodID (class_ref, "onPairingRequired", "(Lcom/connectsdk/device/ConnectableDevice;Lcom/connectsdk/service/DeviceService;Lcom/connectsdk/service/DeviceService$PairingType;)V");
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			__args [2] = new JValue (p2);
			JNIEnv.CallVoidMethod  (Handle, id_onPairingRequired_Lcom_connectsdk_device_ConnectableDevice_Lcom_connectsdk_service_DeviceService_Lcom_connectsdk_service_DeviceService_PairingType_, __args);
		}

	}

	/// <summary>
	/// <para>Delegate object for listening the device's ready/pairing/connect/disconnect events.  </para>
	/// </summary>
	/// <java-name>
	/// com/connectsdk/device/ConnectableDeviceListener
	/// </java-name>
	[global::Android.Runtime.Register ("mono/com/connectsdk/device/ConnectableDeviceListenerImplementor")]
	internal sealed class IConnectableDeviceListenerImplementor : global::Java.Lang.Object, IConnectableDeviceListener {
		/// <summary>
		/// Stored by the constructor and passed as the sender argument to every handler this object
		/// raises.
		/// </summary>
		object sender;

		/// <summary>
		/// The Java instance is started before the base constructor runs, and the base takes over
		/// its local reference. FinishCreateInstance then completes the "()V" construction on
		/// Handle, which exists only after the base has run.
		/// </summary>
		public IConnectableDeviceListenerImplementor (object sender) : base (
			global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/connectsdk/device/ConnectableDeviceListenerImplementor", "()V"),
			global::Android.Runtime.JniHandleOwnership.TransferLocalRef)
		{
			global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
			this.sender = sender;
		}

		/// <summary>
		/// A public delegate field rather than an event, so it can be assigned directly. While it
		/// is null, capability updates from Java are dropped.
		/// </summary>
		public global::System.EventHandler<CapabilityUpdatedEventArgs> OnCapabilityUpdatedHandler;
		public void OnCapabilityUpdated (global::Com.Connectsdk.Device.ConnectableDevice p0, global::System.Collections.Generic.IList<string> p1, global::System.Collections.Generic.IList<string> p2)
		{
			// The field is copied to a local first, so the null check and the call use the same
			// delegate even if the field changes between them.
			global::System.EventHandler<CapabilityUpdatedEventArgs> handler = OnCapabilityUpdatedHandler;
			if (handler != null)
				handler (this.sender, new CapabilityUpdatedEventArgs (p0, p1, p2));
		}

		/// <summary>
		/// Handler for connection failures; it receives the device and the ServiceCommandError.
		/// </summary>
		public global::System.EventHandler<ConnectionFailedEventArgs> OnConnectionFailedHandler;
		public void OnConnectionFailed (global::Com.Connectsdk.Device.ConnectableDevice p0, global::Com.Connectsdk.Service.Command.ServiceCommandError p1)
		{
			global::System.EventHandler<ConnectionFailedEventArgs> handler = OnConnectionFailedHandler;
			if (handler != null)
				handler (this.sender, new ConnectionFailedEventArgs (p0, p1));
		}

		/// <summary>
		/// Handler for disconnects; while it is null, disconnect callbacks do nothing.
		/// </summary>
		public global::System.EventHandler<DeviceDisconnectedEventArgs> OnDeviceDisconnectedHandler;
		public void OnDeviceDisconnected (global::Com.Connectsdk.Device.ConnectableDevice p0)
		{
			global::System.EventHandler<DeviceDisconnectedEventArgs> handler = OnDeviceDisconnectedHandler;
			if (handler != null)
				handler (this.sender, new DeviceDisconnectedEventArgs (p0));
		}

		/// <summary>
		/// Handler for ready callbacks; each call creates a new DeviceReadyEventArgs.
		/// </summary>
		public global::System.EventHandler<DeviceReadyEventArgs> OnDeviceReadyHandler;
		public void OnDeviceReady (global::Com.Connectsdk.Device.ConnectableDevice p0)
		{
			global::System.EventHandler<DeviceReadyEventArgs> handler = OnDeviceReadyHandler;
			if (handler != null)
				handler (this.sender, new DeviceReadyEventArgs (p0));
		}

		/// <summary>
		/// Handler for pairing requests; it receives the device, the service and the pairing type
		/// in Java's order.
		/// </summary>
		public global::System.EventHandler<PairingRequiredEventArgs> OnPairingRequiredHandler;
		public void OnPairingRequired (global::Com.Connectsdk.Device.ConnectableDevice p0, global::Com.Connectsdk.Service.DeviceService p1, global::Com.Connectsdk.Service.DeviceService.PairingType p2)
		{
			global::System.EventHandler<PairingRequiredEventArgs> handler = OnPairingRequiredHandler;
			if (handler != null)
				handler (this.sender, new PairingRequiredEventArgs (p0, p1, p2));
		}

		/// <summary>
		/// Returns true only when all five handler fields are null, for example after every
		/// subscriber is removed. A null value throws NullReferenceException.
		/// </summary>
		internal static bool __IsEmpty (IConnectableDeviceListenerImplementor value)
		{
			return value.OnCapabilityUpdatedHandler == null && value.OnConnectionFailedHandler == null && value.OnDeviceDisconnectedHandler == null && value.OnDeviceReadyHandler == null && value.OnPairingRequiredHandler == null;
		}
	}
}
