/*
 * Lets managed code call a Java object that implements the discovery listener interface, and lets
 * Java call managed implementations of it. The constructor checks that the handle is an instance
 * of the interface and keeps a global reference to the object's runtime class. Each public On*
 * method looks up its Java method ID on that class the first time it runs, packs the two argument
 * handles into JValues and calls the method through JNI. The static n_* methods go the other way:
 * they wrap raw JNI handles as managed objects and call the interface method on the managed peer.
 * The Get*Handler methods create those callbacks as delegates and cache them. Dispose releases the
 * class reference before base disposal.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;

namespace Com.Connectsdk.Discovery {
	/// <summary>
	/// Maps this type to the Java interface name. DoNotGenerateAcw=true means no Android callable
	/// wrapper is produced for it, so it only wraps Java objects that already exist.
	/// </summary>
	[global::Android.Runtime.Register ("com/connectsdk/discovery/DiscoveryProviderListener", DoNotGenerateAcw=true)]
	internal class IDiscoveryProviderListenerInvoker : global::Java.Lang.Object, global::Com.Connectsdk.Discovery.IDiscoveryProviderListener {

		/// <summary>
		/// Shared by all instances and keyed on the interface's Java name. It supplies both
		/// java_class_ref and ThresholdType.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/connectsdk/discovery/DiscoveryProviderListener", typeof (IDiscoveryProviderListenerInvoker));

		/// <summary>
		/// Refers to the interface type itself, which Validate checks against. This differs from
		/// class_ref, which is the concrete runtime class of one wrapped object.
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
			// Returns the per-instance concrete class, so lookups made by the base class resolve
			// against the object's real Java class and not the interface.
			get { return class_ref; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Global reference to the wrapped object's class. It is set in the constructor, used for
		/// method ID lookups and reset to Zero in Dispose.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Gets or creates the managed wrapper for a handle as the listener interface. The transfer
		/// argument says whether the wrapper takes ownership of the handle reference.
		/// </summary>
		public static new IDiscoveryProviderListener? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IDiscoveryProviderListener> (handle, transfer);
		}

		/// <summary>
		/// Runs as an argument to the base constructor, so a handle of the wrong Java type throws
		/// InvalidCastException, naming its actual class, before the base object takes the handle.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.connectsdk.discovery.DiscoveryProviderListener"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Checking for Zero and resetting to Zero afterward lets Dispose run more than once
			// without deleting the same global reference twice.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IDiscoveryProviderListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference that is valid only within the current JNI
			// frame. It is promoted to a global reference so it stays usable across later calls,
			// and the local reference is deleted right away to free its slot.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Cached callback for Java calls to onServiceAdded. It is null until the getter below
		/// first builds it.
		/// </summary>
		static Delegate? cb_onServiceAdded_Lcom_connectsdk_discovery_DiscoveryProvider_Lcom_connectsdk_service_config_ServiceDescription_;
#pragma warning disable 0169
		/// <summary>
		/// Builds the delegate on the first call and returns the same cached instance on every
		/// later call.
		/// </summary>
		static Delegate GetOnServiceAdded_Lcom_connectsdk_discovery_DiscoveryProvider_Lcom_connectsdk_service_config_ServiceDescription_Handler ()
		{
			if (cb_onServiceAdded_Lcom_connectsdk_discovery_DiscoveryProvider_Lcom_connectsdk_service_config_ServiceDescription_ == null)
				cb_onServiceAdded_Lcom_connectsdk_discovery_DiscoveryProvider_Lcom_connectsdk_service_config_ServiceDescription_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_OnServiceAdded_Lcom_connectsdk_discovery_DiscoveryProvider_Lcom_connectsdk_service_config_ServiceDescription_);
			return cb_onServiceAdded_Lcom_connectsdk_discovery_DiscoveryProvider_Lcom_connectsdk_service_config_ServiceDescription_;
		}

		/// <summary>
		/// DoNotTransfer is used because the handles belong to the JNI caller and are valid only
		/// for this call, so the wrappers must not take ownership of them. The resolved objects are
		/// passed unchanged to the managed implementation's OnServiceAdded.
		/// </summary>
		static void n_OnServiceAdded_Lcom_connectsdk_discovery_DiscoveryProvider_Lcom_connectsdk_service_config_ServiceDescription_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Connectsdk.Discovery.IDiscoveryProviderListener? __this = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Discovery.IDiscoveryProviderListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Connectsdk.Discovery.IDiscoveryProvider? p0 = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Discovery.IDiscoveryProvider> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Connectsdk.Service.Config.ServiceDescription? p1 = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.Config.ServiceDescription> (native_p1, JniHandleOwnership.DoNotTransfer)!;
			__this.OnServiceAdded (p0, p1);
		}
#pragma warning restore 0169

		/// <summary>
		/// Per-instance method ID. Zero means it has not been looked up yet.
		/// </summary>
		IntPtr id_onServiceAdded_Lcom_connectsdk_discovery_DiscoveryProvider_Lcom_connectsdk_service_config_ServiceDescription_;
		public unsafe void OnServiceAdded (global::Com.Connectsdk.Discovery.IDiscoveryProvider? p0, global::Com.Connectsdk.Service.Config.ServiceDescription? p1)
		{
			// The lookup uses class_ref, so it needs the constructor to have run and Dispose not
			// to have cleared the reference. The JNI signature takes a DiscoveryProvider and a
			// ServiceDescription and returns void.
			if (id_onServiceAdded_Lcom_connectsdk_discovery_DiscoveryProvider_Lcom_connectsdk_service_config_ServiceDescription_ == IntPtr.Zero)
				id_onServiceAdded_Lcom_connectsdk_discovery_DiscoveryProvider_Lcom_connectsdk_service_config_ServiceDescription_ = JNIEnv.GetMethodID (class_ref, "onServiceAdded", "(Lcom/connectsdk/discovery/DiscoveryProvider;Lcom/connectsdk/service/config/ServiceDescription;)V");
			// One JValue per Java parameter, in signature order. A null argument is sent as
			// IntPtr.Zero, which JNI treats as a Java null.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			__args [1] = new JValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			// Invokes the Java method on the object this wrapper holds, using the cached ID and
			// the stack-allocated arguments.
			JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_onServiceAdded_Lcom_connectsdk_discovery_DiscoveryProvider_Lcom_connectsdk_service_config_ServiceDescription_, __args);
		}

		/// <summary>
		/// Cached callback for Java calls to onServiceDiscoveryFailed. It is created lazily, like
		/// the added callback.
		/// </summary>
		static Delegate? cb_onServiceDiscoveryFailed_Lcom_connectsdk_discovery_DiscoveryProvider_Lcom_connectsdk_service_command_ServiceCommandError_;
#pragma warning disable 0169
		static Delegate GetOnServiceDiscoveryFailed_Lcom_connectsdk_discovery_DiscoveryProvider_Lcom_connectsdk_service_command_ServiceCommandError_Handler ()
		{
			if (cb_onServiceDiscoveryFailed_Lcom_connectsdk_discovery_DiscoveryProvider_Lcom_connectsdk_service_command_ServiceCommandError_ == null)
				cb_onServiceDiscoveryFailed_Lcom_connectsdk_discovery_DiscoveryProvider_Lcom_connectsdk_service_command_ServiceCommandError_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_OnServiceDiscoveryFailed_Lcom_connectsdk_discovery_DiscoveryProvider_Lcom_connectsdk_service_command_ServiceCommandError_);
			return cb_onServiceDiscoveryFailed_Lcom_connectsdk_discovery_DiscoveryProvider_Lcom_connectsdk_service_command_ServiceCommandError_;
		}

		/// <summary>
		/// Wraps the provider and error handles without taking ownership, then passes them to the
		/// managed OnServiceDiscoveryFailed.
		/// </summary>
		static void n_OnServiceDiscoveryFailed_Lcom_connectsdk_discovery_DiscoveryProvider_Lcom_connectsdk_service_command_ServiceCommandError_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Connectsdk.Discovery.IDiscoveryProviderListener? __this = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Discovery.IDiscoveryProviderListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Connectsdk.Discovery.IDiscoveryProvider? p0 = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Discovery.IDiscoveryProvider> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Connectsdk.Service.Command.ServiceCommandError? p1 = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.Command.ServiceCommandError> (native_p1, JniHandleOwnership.DoNotTransfer)!;
			__this.OnServiceDiscoveryFailed (p0, p1);
		}
#pragma warning restore 0169

		/// <summary>
		/// Per-instance method ID. Zero means it has not been looked up yet.
		/// </summary>
		IntPtr id_onServiceDiscoveryFailed_Lcom_connectsdk_discovery_DiscoveryProvider_Lcom_connectsdk_service_command_ServiceCommandError_;
		public unsafe void OnServiceDiscoveryFailed (global::Com.Connectsdk.Discovery.IDiscoveryProvider? p0, global::Com.Connectsdk.Service.Command.ServiceCommandError? p1)
		{
			// The signature's second parameter is a ServiceCommandError, unlike the added and
			// removed methods, which take a ServiceDescription.
			if (id_onServiceDiscoveryFailed_Lcom_connectsdk_discovery_DiscoveryProvider_Lcom_connectsdk_service_command_ServiceCommandError_ == IntPtr.Zero)
				id_onServiceDiscoveryFailed_Lcom_connectsdk_discovery_DiscoveryProvider_Lcom_connectsdk_service_command_ServiceCommandError_ = JNIEnv.GetMethodID (class_ref, "onServiceDiscoveryFailed", "(Lcom/connectsdk/discovery/DiscoveryProvider;Lcom/connectsdk/service/command/ServiceCommandError;)V");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			// The error argument's handle is read through Java.Lang.Throwable, not
			// Java.Lang.Object. Null still becomes IntPtr.Zero.
			__args [1] = new JValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Throwable) p1).Handle);
			JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_onServiceDiscoveryFailed_Lcom_connectsdk_discovery_DiscoveryProvider_Lcom_connectsdk_service_command_ServiceCommandError_, __args);
		}

		/// <summary>
		/// Cached callback for Java calls to onServiceRemoved. It uses the same marshal delegate
		/// type as the added callback because the two have the same parameter shape.
		/// </summary>
		static Delegate? cb_onServiceRemoved_Lcom_connectsdk_discovery_DiscoveryProvider_Lcom_connectsdk_service_config_ServiceDescription_;
#pragma warning disable 0169
		static Delegate GetOnServiceRemoved_Lcom_connectsdk_discovery_DiscoveryProvider_Lcom_connectsdk_service_config_ServiceDescription_Handler ()
		{
			if (cb_onServiceRemoved_Lcom_connectsdk_discovery_DiscoveryProvider_Lcom_connectsdk_service_config_ServiceDescription_ == null)
				cb_onServiceRemoved_Lcom_connectsdk_discovery_DiscoveryProvider_Lcom_connectsdk_service_config_ServiceDescription_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_OnServiceRemoved_Lcom_connectsdk_discovery_DiscoveryProvider_Lcom_connectsdk_service_config_ServiceDescription_);
			return cb_onServiceRemoved_Lcom_connectsdk_discovery_DiscoveryProvider_Lcom_connectsdk_service_config_ServiceDescription_;
		}

		/// <summary>
		/// Mirrors the added callback: it wraps borrowed handles and passes them to the managed
		/// OnServiceRemoved.
		/// </summary>
		static void n_OnServiceRemoved_Lcom_connectsdk_discovery_DiscoveryProvider_Lcom_connectsdk_service_config_ServiceDescription_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Connectsdk.Discovery.IDiscoveryProviderListener? __this = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Discovery.IDiscoveryProviderListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Connectsdk.Discovery.IDiscoveryProvider? p0 = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Discovery.IDiscoveryProvider> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Connectsdk.Service.Config.ServiceDescription? p1 = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.Config.ServiceDescription> (native_p1, JniHandleOwnership.DoNotTransfer)!;
			__this.OnServiceRemoved (p0, p1);
		}
#pragma warning restore 0169

		/// <summary>
		/// Per-instance method ID, filled on the first OnServiceRemoved call.
		/// </summary>
		IntPtr id_onServiceRemoved_Lcom_connectsdk_discovery_DiscoveryProvider_Lcom_connectsdk_service_config_ServiceDescription_;
		public unsafe void OnServiceRemoved (global::Com.Connectsdk.Discovery.IDiscoveryProvider? p0, global::Com.Connectsdk.Service.Config.ServiceDescription? p1)
		{
			if (id_onServiceRemoved_Lcom_connectsdk_discovery_DiscoveryProvider_Lcom_connectsdk_service_config_ServiceDescription_ == IntPtr.Zero)
				id_onServiceRemoved_Lcom_connectsdk_discovery_DiscoveryProvider_Lcom_connectsdk_service_config_ServiceDescription_ = JNIEnv.GetMethodID (class_ref, "onServiceRemoved", "(Lcom/connectsdk/discovery/DiscoveryProvider;Lcom/connectsdk/service/config/ServiceDescription;)V");
			// Packs the provider and description handles in signature order, using Zero for a null
			// argument, then calls onServiceRemoved on the wrapped Java object.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			__args [1] = new JValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_onServiceRemoved_Lcom_connectsdk_discovery_DiscoveryProvider_Lcom_connectsdk_service_config_ServiceDescription_, __args);
		}

	}
}
