/*
 * Exposes a Java object that implements the Java PowerControl interface as the managed
 * IPowerControl, using the same two-way scheme as the playlist invoker. Managed calls to PowerOn,
 * PowerOff and the two getters resolve a method ID on the wrapped object's class once per instance
 * and call it through JNIEnv, passing a null listener as a Java null. Java calls into a managed
 * implementation arrive at the n_ methods through delegates cached in static fields. These methods
 * look up the managed peer without taking ownership of the handles. Construction must pass
 * Validate, and Dispose releases the class reference that the lookups depend on.
 */
using System;
using Android.Runtime;

namespace Com.Connectsdk.Service.Capability {
	[global::Android.Runtime.Register ("com/connectsdk/service/capability/PowerControl", DoNotGenerateAcw=true)]
	internal class IPowerControlInvoker : global::Java.Lang.Object, global::Com.Connectsdk.Service.Capability.IPowerControl {
		/// <summary>
		/// Global reference to the wrapped object's concrete class; it is zero after Dispose.
		/// </summary>
		IntPtr class_ref;
		/// <summary>
		/// One static delegate per Java method, built on first use and kept afterwards. The id_
		/// fields of each instance cache JNI method IDs and are zero until the first lookup.
		/// </summary>
		static Delegate cb_getPowerControl;
		IntPtr id_getPowerControl;
		static Delegate cb_getPowerControlCapabilityLevel;
		IntPtr id_getPowerControlCapabilityLevel;
		static Delegate cb_powerOff_Lcom_connectsdk_service_capability_listeners_ResponseListener_;
		IntPtr id_powerOff_Lcom_connectsdk_service_capability_listeners_ResponseListener_;
		static Delegate cb_powerOn_Lcom_connectsdk_service_capability_listeners_ResponseListener_;
		IntPtr id_powerOn_Lcom_connectsdk_service_capability_listeners_ResponseListener_;

		/// <summary>
		/// Class handle of the PowerControl interface, used here only by Validate.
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
			get { return class_ref; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Looks up or creates the managed wrapper for a handle and returns it as IPowerControl;
		/// transfer decides who releases the handle.
		/// </summary>
		public static IPowerControl GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IPowerControl> (handle, transfer);
		}

		/// <summary>
		/// Evaluated as the argument to the base constructor, so a handle of any other Java type is
		/// rejected with InvalidCastException before the wrapper owns it.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException ("Unable to convert instance of type '" + JNIEnv.GetClassNameFromInstance (handle) + "' to type 'com.connectsdk.service.capability.PowerControl'.");
			return handle;
		}

		/// <summary>
		/// Zeroing class_ref after the delete keeps a repeated Dispose from freeing the same global
		/// reference again.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IPowerControlInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// The base constructor has already stored the handle, so Handle is valid here. The
			// local class reference is turned into a global and then freed.
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate GetGetPowerControlHandler ()
		{
			if (cb_getPowerControl == null)
				cb_getPowerControl = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetPowerControl));
			return cb_getPowerControl;
		}

		/// <summary>
		/// Returns the managed PowerControl as a fresh local reference for the Java caller, while
		/// the receiver handle stays owned by Java.
		/// </summary>
		static IntPtr n_GetPowerControl (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.Capability.IPowerControl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.PowerControl);
		}

		public global::Com.Connectsdk.Service.Capability.IPowerControl PowerControl {
			get {
				if (id_getPowerControl == IntPtr.Zero)
					id_getPowerControl = JNIEnv.GetMethodID (class_ref, "getPowerControl", "()Lcom/connectsdk/service/capability/PowerControl;");
				// TransferLocalRef gives the returned local reference to the wrapper, so no
				// separate delete is needed here.
				return global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.Capability.IPowerControl> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_getPowerControl), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate GetGetPowerControlCapabilityLevelHandler ()
		{
			if (cb_getPowerControlCapabilityLevel == null)
				cb_getPowerControlCapabilityLevel = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetPowerControlCapabilityLevel));
			return cb_getPowerControlCapabilityLevel;
		}

		static IntPtr n_GetPowerControlCapabilityLevel (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.Capability.IPowerControl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.PowerControlCapabilityLevel);
		}

		/// <summary>
		/// The return type in the descriptor is the nested CapabilityPriorityLevel class of
		/// CapabilityMethods.
		/// </summary>
		public global::Com.Connectsdk.Service.Capability.CapabilityMethodsCapabilityPriorityLevel PowerControlCapabilityLevel {
			get {
				if (id_getPowerControlCapabilityLevel == IntPtr.Zero)
					id_getPowerControlCapabilityLevel = JNIEnv.GetMethodID (class_ref, "getPowerControlCapabilityLevel", "()Lcom/connectsdk/service/capability/CapabilityMethods$CapabilityPriorityLevel;");
				return global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.Capability.CapabilityMethodsCapabilityPriorityLevel> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_getPowerControlCapabilityLevel), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate GetPowerOff_Lcom_connectsdk_service_capability_listeners_ResponseListener_Handler ()
		{
			if (cb_powerOff_Lcom_connectsdk_service_capability_listeners_ResponseListener_ == null)
				cb_powerOff_Lcom_connectsdk_service_capability_listeners_ResponseListener_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_PowerOff_Lcom_connectsdk_service_capability_listeners_ResponseListener_));
			return cb_powerOff_Lcom_connectsdk_service_capability_listeners_ResponseListener_;
		}

		/// <summary>
		/// Wraps the listener handle without taking ownership and forwards it to the managed
		/// PowerOff.
		/// </summary>
		static void n_PowerOff_Lcom_connectsdk_service_capability_listeners_ResponseListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.Capability.IPowerControl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p0 = (global::Com.Connectsdk.Service.Capability.Listeners.IResponseListener) global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.Capability.Listeners.IResponseListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.PowerOff (p0);
		}

		/// <summary>
		/// The descriptor takes one ResponseListener and returns void; a null p0 is sent as a zero
		/// handle.
		/// </summary>
		public unsafe void PowerOff (global::Com.Connectsdk.Service.Capability.Listeners.IResponseListener p0)
		{
			if (id_powerOff_Lcom_connectsdk_service_capability_listeners_ResponseListener_ == IntPtr.Zero)
				id_powerOff_Lcom_connectsdk_service_capability_listeners_ResponseListener_ = JNIEnv.GetMethodID (class_ref, "powerOff", "(Lcom/connectsdk/service/capability/listeners/ResponseListener;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_powerOff_Lcom_connectsdk_service_capability_listeners_ResponseListener_, __args);
		}

		static Delegate GetPowerOn_Lcom_connectsdk_service_capability_listeners_ResponseListener_Handler ()
		{
			if (cb_powerOn_Lcom_connectsdk_service_capability_listeners_ResponseListener_ == null)
				cb_powerOn_Lcom_connectsdk_service_capability_listeners_ResponseListener_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_PowerOn_Lcom_connectsdk_service_capability_listeners_ResponseListener_));
			return cb_powerOn_Lcom_connectsdk_service_capability_listeners_ResponseListener_;
		}

		static void n_PowerOn_Lcom_connectsdk_service_capability_listeners_ResponseListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.Capability.IPowerControl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p0 = (global::Com.Connectsdk.Service.Capability.Listeners.IResponseListener) global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.Capability.Listeners.IResponseListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.PowerOn (p0);
		}

		/// <summary>
		/// Same as PowerOff except for the Java method name; its method ID is cached in its own
		/// field.
		/// </summary>
		public unsafe void PowerOn (global::Com.Connectsdk.Service.Capability.Listeners.IResponseListener p0)
		{
			if (id_powerOn_Lcom_connectsdk_service_capability_listeners_ResponseListener_ == IntPtr.Zero)
				id_powerOn_Lcom_connectsdk_service_capability_listeners_ResponseListener_ = JNIEnv.GetMethodID (class_ref, "powerOn", "(Lcom/connectsdk/service/capability/listeners/ResponseListener;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_powerOn_Lcom_connectsdk_service_capability_listeners_ResponseListener_, __args);
		}

		/// <summary>
		/// Peer member table named after the Java interface; its type handle backs java_class_ref.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/connectsdk/service/capability/PowerControl", typeof (IPowerControlInvoker));
	}
}
