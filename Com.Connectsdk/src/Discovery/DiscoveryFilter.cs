/*
 * Wraps the Java class com/connectsdk/discovery/DiscoveryFilter, which holds a service id string
 * and a service filter string. The constructor passes both strings to the Java constructor. The
 * ServiceId and ServiceFilter properties map to the Java getters and setters. Each accessor turns
 * managed strings into JNI local references and deletes them after the call. Every getter and
 * setter is registered with a static n_ callback and a lazily cached delegate, so a call made from
 * Java reaches a managed override.
 */
using System;
using Com.Connectsdk.Discovery;
using Android.Runtime;
using Java.Interop;

namespace Com.Connectsdk.Discovery {
	[global::Android.Runtime.Register ("com/connectsdk/discovery/DiscoveryFilter", DoNotGenerateAcw=true)]
	public class DiscoveryFilter : global::Java.Lang.Object {
		/// <summary>
		/// Exposes the JNI class handle that _members resolves from the class name.
		/// </summary>
		internal static IntPtr class_ref => _members.JniPeerType.PeerReference.Handle;

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override Java.Interop.JniPeerMembers JniPeerMembers => _members;

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType => _members.ManagedPeerType;

		/// <summary>
		/// Wraps a Java object that already exists. The transfer argument decides whether this
		/// wrapper takes ownership of javaReference.
		/// </summary>
		protected DiscoveryFilter (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[global::Android.Runtime.Register (".ctor", "(Ljava/lang/String;Ljava/lang/String;)V", "")]
		public unsafe DiscoveryFilter (string serviceId, string serviceFilter) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero Handle means a Java object is already bound, so no second instance is
			// created.
			if (Handle != IntPtr.Zero)
				return;

		  // Both strings become local references before the try. The finally block deletes the two
		  // of them together.
		  IntPtr native_serviceId = JNIEnv.NewString (serviceId);
		  IntPtr native_serviceFilter = JNIEnv.NewString (serviceFilter);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_serviceId);
				__args [1] = new JniArgumentValue (native_serviceFilter);
				// The two-string signature selects the Java constructor, and the arguments go in
				// the order serviceId then serviceFilter.
				var __o = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;Ljava/lang/String;)V", GetType (), __args);
				SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;Ljava/lang/String;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_serviceId);
				JNIEnv.DeleteLocalRef (native_serviceFilter);
			}
		}

		/// <summary>
		/// Built once by the handler below and then reused for every Java call of getServiceFilter.
		/// </summary>
		static Delegate cb_getServiceFilter;
#pragma warning disable 0169
		/// <summary>
		/// Named by the Register attribute on the ServiceFilter getter. The runtime uses it to
		/// route Java calls to managed code.
		/// </summary>
		static Delegate GetGetServiceFilterHandler ()
		{
			if (cb_getServiceFilter == null)
				cb_getServiceFilter = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetServiceFilter);
			return cb_getServiceFilter;
		}

		/// <summary>
		/// Returns a new Java string built from the managed property, so a managed override of the
		/// getter decides what Java receives.
		/// </summary>
		static IntPtr n_GetServiceFilter (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Connectsdk.Discovery.DiscoveryFilter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.ServiceFilter);
		}
#pragma warning restore 0169

		static Delegate cb_setServiceFilter_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetServiceFilter_Ljava_lang_String_Handler ()
		{
			if (cb_setServiceFilter_Ljava_lang_String_ == null)
				cb_setServiceFilter_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetServiceFilter_Ljava_lang_String_);
			return cb_setServiceFilter_Ljava_lang_String_;
		}

		/// <summary>
		/// Converts the incoming Java string and assigns it through the property, so the call goes
		/// to a managed override of the setter.
		/// </summary>
		static void n_SetServiceFilter_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_serviceFilter)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Connectsdk.Discovery.DiscoveryFilter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var serviceFilter = JNIEnv.GetString (native_serviceFilter, JniHandleOwnership.DoNotTransfer);
			__this.ServiceFilter = serviceFilter;
		}
#pragma warning restore 0169

		/// <summary>
		/// Both accessors call the Java getter and setter virtually and do not read a field.
		/// </summary>
		public virtual unsafe string ServiceFilter {
			[global::Android.Runtime.Register ("getServiceFilter", "()Ljava/lang/String;", "GetGetServiceFilterHandler")]
			get {
				const string __id = "getServiceFilter.()Ljava/lang/String;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// TransferLocalRef lets GetString take and release the local reference that
					// the Java getter returned.
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[global::Android.Runtime.Register ("setServiceFilter", "(Ljava/lang/String;)V", "GetSetServiceFilter_Ljava_lang_String_Handler")]
			set {
				const string __id = "setServiceFilter.(Ljava/lang/String;)V";
				// The new Java string lives only for this call and is deleted in the finally
				// block.
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Built once by the handler below and then reused for every Java call of getServiceId.
		/// </summary>
		static Delegate cb_getServiceId;
#pragma warning disable 0169
		static Delegate GetGetServiceIdHandler ()
		{
			if (cb_getServiceId == null)
				cb_getServiceId = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetServiceId);
			return cb_getServiceId;
		}

		/// <summary>
		/// Returns a new Java string built from the managed ServiceId, so a managed override
		/// decides what Java receives.
		/// </summary>
		static IntPtr n_GetServiceId (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Connectsdk.Discovery.DiscoveryFilter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.ServiceId);
		}
#pragma warning restore 0169

		static Delegate cb_setServiceId_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetServiceId_Ljava_lang_String_Handler ()
		{
			if (cb_setServiceId_Ljava_lang_String_ == null)
				cb_setServiceId_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetServiceId_Ljava_lang_String_);
			return cb_setServiceId_Ljava_lang_String_;
		}

		/// <summary>
		/// Converts the Java string and assigns it through the property, so the call goes to a
		/// managed override of the setter.
		/// </summary>
		static void n_SetServiceId_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_serviceId)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Connectsdk.Discovery.DiscoveryFilter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var serviceId = JNIEnv.GetString (native_serviceId, JniHandleOwnership.DoNotTransfer);
			__this.ServiceId = serviceId;
		}
#pragma warning restore 0169

		/// <summary>
		/// Works like ServiceFilter but uses the Java getServiceId and setServiceId methods.
		/// </summary>
		public virtual unsafe string ServiceId {
			[global::Android.Runtime.Register ("getServiceId", "()Ljava/lang/String;", "GetGetServiceIdHandler")]
			get {
				const string __id = "getServiceId.()Ljava/lang/String;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// TransferLocalRef lets GetString take and release the local reference that
					// the Java getter returned.
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[global::Android.Runtime.Register ("setServiceId", "(Ljava/lang/String;)V", "GetSetServiceId_Ljava_lang_String_Handler")]
			set {
				const string __id = "setServiceId.(Ljava/lang/String;)V";
				// The Java string is deleted after the call, whether or not the call throws.
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Shared by every member of the class to resolve the Java methods and constructor by name
		/// and signature.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/connectsdk/discovery/DiscoveryFilter", typeof (DiscoveryFilter));
	}
}
