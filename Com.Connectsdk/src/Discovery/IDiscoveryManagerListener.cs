/*
 * Bridges the Java discovery listener interface and .NET in both directions. The invoker wraps an
 * existing Java object that implements the interface. Its public methods look up and cache a JNI
 * method ID, then call that object through JNI. Its static n_ methods, wrapped in delegates by the
 * Get...Handler methods, take calls coming from Java, resolve managed peers for the raw handles
 * and forward them to the managed interface method. The implementor is a new Java-backed object
 * whose four callbacks raise the matching EventHandler field with a stored sender and a freshly
 * built event-args object.
 */
using System;
using Android.Runtime;

namespace Com.Connectsdk.Discovery {
	/// <summary>
	/// Maps the invoker to the Java interface name; DoNotGenerateAcw means no Java callable wrapper
	/// class is generated for this type.
	/// </summary>
	[global::Android.Runtime.Register ("com/connectsdk/discovery/DiscoveryManagerListener", DoNotGenerateAcw=true)]
	internal class IDiscoveryManagerListenerInvoker : global::Java.Lang.Object, IDiscoveryManagerListener {
		/// <summary>
		/// One peer-member table, keyed by the Java interface name and shared by all instances;
		/// java_class_ref, JniPeerMembers and ThresholdType all read from it.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/connectsdk/discovery/DiscoveryManagerListener", typeof (IDiscoveryManagerListenerInvoker));

		/// <summary>
		/// Handle of the interface's own class, used only by Validate for the instance-of check.
		/// </summary>
		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Returning the shared table lets the base class resolve Java members through this
		/// interface's class rather than java.lang.Object.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Returns the concrete runtime class of the wrapped object, not the interface class, so
		/// lookups use the class that actually implements the methods.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// The managed type tied to the peer table, which is this invoker type.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Global reference to the wrapped object's concrete class, created in the constructor and
		/// released in Dispose; every method ID below is looked up against it.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Returns a managed wrapper typed as the interface for the handle; transfer states whether
		/// ownership of the JNI reference passes to the wrapper.
		/// </summary>
		public static new IDiscoveryManagerListener GetObject (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IDiscoveryManagerListener> (handle, transfer);
		}

		/// <summary>
		/// Runs inside the base-constructor argument, so it checks the handle before any wrapper
		/// exists; a handle whose object does not implement the interface throws
		/// InvalidCastException naming both types, otherwise the handle is returned unchanged.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.connectsdk.discovery.DiscoveryManagerListener"));
			return handle;
		}

		/// <summary>
		/// Deletes the class reference only if one is held and then zeroes it, so a second Dispose
		/// call does not delete the same global reference twice; the base class is disposed last.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// The local class reference from GetObjectClass lives only in the current JNI frame, so it
		/// is promoted to a global reference for later method-ID lookups and calls, then the local
		/// one is freed.
		/// </summary>
		public IDiscoveryManagerListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Cached delegate for Java-to-.NET calls of onDeviceAdded; null until the handler getter
		/// first runs.
		/// </summary>
		static Delegate? cb_onDeviceAdded_Lcom_connectsdk_discovery_DiscoveryManager_Lcom_connectsdk_device_ConnectableDevice_;
#pragma warning disable 0169
		/// <summary>
		/// Builds the delegate around the n_ method on first use and returns the cached one
		/// afterwards.
		/// </summary>
		static Delegate GetOnDeviceAdded_Lcom_connectsdk_discovery_DiscoveryManager_Lcom_connectsdk_device_ConnectableDevice_Handler ()
		{
			if (cb_onDeviceAdded_Lcom_connectsdk_discovery_DiscoveryManager_Lcom_connectsdk_device_ConnectableDevice_ == null)
				cb_onDeviceAdded_Lcom_connectsdk_discovery_DiscoveryManager_Lcom_connectsdk_device_ConnectableDevice_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_OnDeviceAdded_Lcom_connectsdk_discovery_DiscoveryManager_Lcom_connectsdk_device_ConnectableDevice_);
			return cb_onDeviceAdded_Lcom_connectsdk_discovery_DiscoveryManager_Lcom_connectsdk_device_ConnectableDevice_;
		}

		/// <summary>
		/// Entry point for a call from Java. DoNotTransfer leaves the JNI caller owning all three
		/// handles. A null Java argument gives a null managed argument; the ! marks only quiet the
		/// nullable warnings and the nulls are passed on as they are.
		/// </summary>
		static void n_OnDeviceAdded_Lcom_connectsdk_discovery_DiscoveryManager_Lcom_connectsdk_device_ConnectableDevice_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			IDiscoveryManagerListener __this = global::Java.Lang.Object.GetObject<IDiscoveryManagerListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Connectsdk.Discovery.DiscoveryManager? p0 = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Discovery.DiscoveryManager> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Connectsdk.Device.ConnectableDevice? p1 = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Device.ConnectableDevice> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.OnDeviceAdded (p0!, p1!);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for onDeviceAdded on class_ref; zero means it has not been looked up yet.
		/// </summary>
		IntPtr id_onDeviceAdded_Lcom_connectsdk_discovery_DiscoveryManager_Lcom_connectsdk_device_ConnectableDevice_;
		/// <summary>
		/// Looks up the method ID once by name and JNI signature, then packs both handles into a
		/// two-slot stack array; a null argument becomes a null JNI reference. The call is made on
		/// this wrapper's Java object.
		/// </summary>
		public unsafe void OnDeviceAdded (global::Com.Connectsdk.Discovery.DiscoveryManager p0, global::Com.Connectsdk.Device.ConnectableDevice p1)
		{
			if (id_onDeviceAdded_Lcom_connectsdk_discovery_DiscoveryManager_Lcom_connectsdk_device_ConnectableDevice_ == IntPtr.Zero)
				id_onDeviceAdded_Lcom_connectsdk_discovery_DiscoveryManager_Lcom_connectsdk_device_ConnectableDevice_ = JNIEnv.GetMethodID (class_ref, "onDeviceAdded", "(Lcom/connectsdk/discovery/DiscoveryManager;Lcom/connectsdk/device/ConnectableDevice;)V");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			__args [1] = new JValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			JNIEnv.CallVoidMethod (Handle, id_onDeviceAdded_Lcom_connectsdk_discovery_DiscoveryManager_Lcom_connectsdk_device_ConnectableDevice_, __args);
		}

		/// <summary>
		/// Cached delegate for Java-to-.NET calls of onDeviceRemoved, built lazily like the added
		/// callback.
		/// </summary>
		static Delegate? cb_onDeviceRemoved_Lcom_connectsdk_discovery_DiscoveryManager_Lcom_connectsdk_device_ConnectableDevice_;
#pragma warning disable 0169
		static Delegate GetOnDeviceRemoved_Lcom_connectsdk_discovery_DiscoveryManager_Lcom_connectsdk_device_ConnectableDevice_Handler ()
		{
			if (cb_onDeviceRemoved_Lcom_connectsdk_discovery_DiscoveryManager_Lcom_connectsdk_device_ConnectableDevice_ == null)
				cb_onDeviceRemoved_Lcom_connectsdk_discovery_DiscoveryManager_Lcom_connectsdk_device_ConnectableDevice_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_OnDeviceRemoved_Lcom_connectsdk_discovery_DiscoveryManager_Lcom_connectsdk_device_ConnectableDevice_);
			return cb_onDeviceRemoved_Lcom_connectsdk_discovery_DiscoveryManager_Lcom_connectsdk_device_ConnectableDevice_;
		}

		/// <summary>
		/// Same resolution as the added callback: borrowed handles, nulls passed through, forwarded
		/// to the managed OnDeviceRemoved.
		/// </summary>
		static void n_OnDeviceRemoved_Lcom_connectsdk_discovery_DiscoveryManager_Lcom_connectsdk_device_ConnectableDevice_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			IDiscoveryManagerListener __this = global::Java.Lang.Object.GetObject<IDiscoveryManagerListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Connectsdk.Discovery.DiscoveryManager? p0 = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Discovery.DiscoveryManager> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Connectsdk.Device.ConnectableDevice? p1 = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Device.ConnectableDevice> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.OnDeviceRemoved (p0!, p1!);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for onDeviceRemoved; zero until the first outgoing call.
		/// </summary>
		IntPtr id_onDeviceRemoved_Lcom_connectsdk_discovery_DiscoveryManager_Lcom_connectsdk_device_ConnectableDevice_;
		/// <summary>
		/// Same outgoing path as OnDeviceAdded, with the onDeviceRemoved name and signature.
		/// </summary>
		public unsafe void OnDeviceRemoved (global::Com.Connectsdk.Discovery.DiscoveryManager p0, global::Com.Connectsdk.Device.ConnectableDevice p1)
		{
			if (id_onDeviceRemoved_Lcom_connectsdk_discovery_DiscoveryManager_Lcom_connectsdk_device_ConnectableDevice_ == IntPtr.Zero)
				id_onDeviceRemoved_Lcom_connectsdk_discovery_DiscoveryManager_Lcom_connectsdk_device_ConnectableDevice_ = JNIEnv.GetMethodID (class_ref, "onDeviceRemoved", "(Lcom/connectsdk/discovery/DiscoveryManager;Lcom/connectsdk/device/ConnectableDevice;)V");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			__args [1] = new JValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			JNIEnv.CallVoidMethod (Handle, id_onDeviceRemoved_Lcom_connectsdk_discovery_DiscoveryManager_Lcom_connectsdk_device_ConnectableDevice_, __args);
		}

		/// <summary>
		/// Cached delegate for Java-to-.NET calls of onDeviceUpdated.
		/// </summary>
		static Delegate? cb_onDeviceUpdated_Lcom_connectsdk_discovery_DiscoveryManager_Lcom_connectsdk_device_ConnectableDevice_;
#pragma warning disable 0169
		static Delegate GetOnDeviceUpdated_Lcom_connectsdk_discovery_DiscoveryManager_Lcom_connectsdk_device_ConnectableDevice_Handler ()
		{
			if (cb_onDeviceUpdated_Lcom_connectsdk_discovery_DiscoveryManager_Lcom_connectsdk_device_ConnectableDevice_ == null)
				cb_onDeviceUpdated_Lcom_connectsdk_discovery_DiscoveryManager_Lcom_connectsdk_device_ConnectableDevice_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_OnDeviceUpdated_Lcom_connectsdk_discovery_DiscoveryManager_Lcom_connectsdk_device_ConnectableDevice_);
			return cb_onDeviceUpdated_Lcom_connectsdk_discovery_DiscoveryManager_Lcom_connectsdk_device_ConnectableDevice_;
		}

		/// <summary>
		/// Resolves the three borrowed handles and forwards to the managed OnDeviceUpdated, passing
		/// null arguments through.
		/// </summary>
		static void n_OnDeviceUpdated_Lcom_connectsdk_discovery_DiscoveryManager_Lcom_connectsdk_device_ConnectableDevice_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			IDiscoveryManagerListener __this = global::Java.Lang.Object.GetObject<IDiscoveryManagerListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Connectsdk.Discovery.DiscoveryManager? p0 = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Discovery.DiscoveryManager> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Connectsdk.Device.ConnectableDevice? p1 = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Device.ConnectableDevice> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.OnDeviceUpdated (p0!, p1!);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for onDeviceUpdated; zero until the first outgoing call.
		/// </summary>
		IntPtr id_onDeviceUpdated_Lcom_connectsdk_discovery_DiscoveryManager_Lcom_connectsdk_device_ConnectableDevice_;
		/// <summary>
		/// Same outgoing path as OnDeviceAdded, with the onDeviceUpdated name and signature.
		/// </summary>
		public unsafe void OnDeviceUpdated (global::Com.Connectsdk.Discovery.DiscoveryManager p0, global::Com.Connectsdk.Device.ConnectableDevice p1)
		{
			if (id_onDeviceUpdated_Lcom_connectsdk_discovery_DiscoveryManager_Lcom_connectsdk_device_ConnectableDevice_ == IntPtr.Zero)
				id_onDeviceUpdated_Lcom_connectsdk_discovery_DiscoveryManager_Lcom_connectsdk_device_ConnectableDevice_ = JNIEnv.GetMethodID (class_ref, "onDeviceUpdated", "(Lcom/connectsdk/discovery/DiscoveryManager;Lcom/connectsdk/device/ConnectableDevice;)V");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			__args [1] = new JValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			JNIEnv.CallVoidMethod (Handle, id_onDeviceUpdated_Lcom_connectsdk_discovery_DiscoveryManager_Lcom_connectsdk_device_ConnectableDevice_, __args);
		}

		/// <summary>
		/// Cached delegate for Java-to-.NET calls of onDiscoveryFailed.
		/// </summary>
		static Delegate? cb_onDiscoveryFailed_Lcom_connectsdk_discovery_DiscoveryManager_Lcom_connectsdk_service_command_ServiceCommandError_;
#pragma warning disable 0169
		static Delegate GetOnDiscoveryFailed_Lcom_connectsdk_discovery_DiscoveryManager_Lcom_connectsdk_service_command_ServiceCommandError_Handler ()
		{
			if (cb_onDiscoveryFailed_Lcom_connectsdk_discovery_DiscoveryManager_Lcom_connectsdk_service_command_ServiceCommandError_ == null)
				cb_onDiscoveryFailed_Lcom_connectsdk_discovery_DiscoveryManager_Lcom_connectsdk_service_command_ServiceCommandError_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_OnDiscoveryFailed_Lcom_connectsdk_discovery_DiscoveryManager_Lcom_connectsdk_service_command_ServiceCommandError_);
			return cb_onDiscoveryFailed_Lcom_connectsdk_discovery_DiscoveryManager_Lcom_connectsdk_service_command_ServiceCommandError_;
		}

		/// <summary>
		/// The second handle is resolved as a ServiceCommandError instead of a device; the rest
		/// matches the other entry points.
		/// </summary>
		static void n_OnDiscoveryFailed_Lcom_connectsdk_discovery_DiscoveryManager_Lcom_connectsdk_service_command_ServiceCommandError_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			IDiscoveryManagerListener __this = global::Java.Lang.Object.GetObject<IDiscoveryManagerListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Connectsdk.Discovery.DiscoveryManager? p0 = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Discovery.DiscoveryManager> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Connectsdk.Service.Command.ServiceCommandError? p1 = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.Command.ServiceCommandError> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.OnDiscoveryFailed (p0!, p1!);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for onDiscoveryFailed; its JNI signature takes the error type as the second
		/// parameter.
		/// </summary>
		IntPtr id_onDiscoveryFailed_Lcom_connectsdk_discovery_DiscoveryManager_Lcom_connectsdk_service_command_ServiceCommandError_;
		/// <summary>
		/// The error's handle is read through a Java.Lang.Throwable cast, while the other arguments
		/// go through Java.Lang.Object; the call otherwise follows OnDeviceAdded.
		/// </summary>
		public unsafe void OnDiscoveryFailed (global::Com.Connectsdk.Discovery.DiscoveryManager p0, global::Com.Connectsdk.Service.Command.ServiceCommandError p1)
		{
			if (id_onDiscoveryFailed_Lcom_connectsdk_discovery_DiscoveryManager_Lcom_connectsdk_service_command_ServiceCommandError_ == IntPtr.Zero)
				id_onDiscoveryFailed_Lcom_connectsdk_discovery_DiscoveryManager_Lcom_connectsdk_service_command_ServiceCommandError_ = JNIEnv.GetMethodID (class_ref, "onDiscoveryFailed", "(Lcom/connectsdk/discovery/DiscoveryManager;Lcom/connectsdk/service/command/ServiceCommandError;)V");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			__args [1] = new JValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Throwable) p1).Handle);
			JNIEnv.CallVoidMethod (Handle, id_onDiscoveryFailed_Lcom_connectsdk_discovery_DiscoveryManager_Lcom_connectsdk_service_command_ServiceCommandError_, __args);
		}

	}

	/// <summary>
	/// Registers a Java class under this name for the implementor, which the constructor
	/// instantiates.
	/// </summary>
	[Register ("mono/com/connectsdk/discovery/DiscoveryManagerListenerImplementor")]
	internal sealed class IDiscoveryManagerListenerImplementor : global::Java.Lang.Object, IDiscoveryManagerListener {
		/// <summary>
		/// The object passed as sender to every handler; it is set once in the constructor.
		/// </summary>
		object sender;

		/// <summary>
		/// Creates the Java instance in two steps with the no-argument constructor signature. The
		/// new local reference is handed to this wrapper (TransferLocalRef), FinishCreateInstance
		/// completes construction, and sender is stored only after both steps.
		/// </summary>
		public IDiscoveryManagerListenerImplementor (object sender) : base ((global::System.IntPtr) global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/connectsdk/discovery/DiscoveryManagerListenerImplementor", "()V"), JniHandleOwnership.TransferLocalRef)
		{
			global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object)this).Handle, "()V");
			this.sender = sender;
		}

		/// <summary>
		/// Public multicast handler field; null means nothing is attached and the callback does
		/// nothing.
		/// </summary>
		public global::System.EventHandler<global::Com.Connectsdk.Discovery.DeviceAddedEventArgs> OnDeviceAddedHandler;
		public void OnDeviceAdded (global::Com.Connectsdk.Discovery.DiscoveryManager p0, global::Com.Connectsdk.Device.ConnectableDevice p1)
		{
			// Copying the field to a local before the null check means the invoked delegate is the
			// one that was checked, even if the field is changed between the two steps.
			var __h = OnDeviceAddedHandler;
			if (__h != null)
				__h (sender, new global::Com.Connectsdk.Discovery.DeviceAddedEventArgs (p0, p1));
		}

		/// <summary>
		/// Handler raised when the removed callback arrives; null means nothing is attached.
		/// </summary>
		public global::System.EventHandler<global::Com.Connectsdk.Discovery.DeviceRemovedEventArgs> OnDeviceRemovedHandler;
		public void OnDeviceRemoved (global::Com.Connectsdk.Discovery.DiscoveryManager p0, global::Com.Connectsdk.Device.ConnectableDevice p1)
		{
			// Same snapshot-then-invoke step as the added callback, with a new
			// DeviceRemovedEventArgs for each call.
			var __h = OnDeviceRemovedHandler;
			if (__h != null)
				__h (sender, new global::Com.Connectsdk.Discovery.DeviceRemovedEventArgs (p0, p1));
		}

		/// <summary>
		/// Handler raised when the updated callback arrives; null means nothing is attached.
		/// </summary>
		public global::System.EventHandler<global::Com.Connectsdk.Discovery.DeviceUpdatedEventArgs> OnDeviceUpdatedHandler;
		public void OnDeviceUpdated (global::Com.Connectsdk.Discovery.DiscoveryManager p0, global::Com.Connectsdk.Device.ConnectableDevice p1)
		{
			// Same snapshot-then-invoke step, with a new DeviceUpdatedEventArgs for each call.
			var __h = OnDeviceUpdatedHandler;
			if (__h != null)
				__h (sender, new global::Com.Connectsdk.Discovery.DeviceUpdatedEventArgs (p0, p1));
		}

		/// <summary>
		/// Handler raised when the discovery-failed callback arrives; its event args carry the
		/// command error instead of a device.
		/// </summary>
		public global::System.EventHandler<global::Com.Connectsdk.Discovery.DiscoveryFailedEventArgs> OnDiscoveryFailedHandler;
		public void OnDiscoveryFailed (global::Com.Connectsdk.Discovery.DiscoveryManager p0, global::Com.Connectsdk.Service.Command.ServiceCommandError p1)
		{
			// Same snapshot-then-invoke step, with a new DiscoveryFailedEventArgs for each call.
			var __h = OnDiscoveryFailedHandler;
			if (__h != null)
				__h (sender, new global::Com.Connectsdk.Discovery.DiscoveryFailedEventArgs (p0, p1));
		}

		/// <summary>
		/// True only when all four handler fields are null. For example, with only
		/// OnDeviceUpdatedHandler attached it returns false.
		/// </summary>
		internal static bool __IsEmpty (IDiscoveryManagerListenerImplementor value)
		{
			return value.OnDeviceAddedHandler == null && value.OnDeviceRemovedHandler == null && value.OnDeviceUpdatedHandler == null && value.OnDiscoveryFailedHandler == null;
		}
	}
}
