/*
 * Wraps the Java class com/connectsdk/discovery/CapabilityFilter so that managed code can build a
 * list of capability strings that lives on the Java side. Each constructor and each
 * AddCapabilities or AddCapability call turns its managed arguments into JNI local references and
 * invokes the Java member through the shared _members table. It then releases those references in
 * a finally block. Each virtual add method is paired with a static n_ callback and a lazily cached
 * delegate, so a call made from Java reaches a managed override with its arguments converted back.
 * The Capabilities property reads and writes the Java field directly instead of calling a method.
 */
using System;
using System.Collections.Generic;
using Com.Connectsdk.Discovery;
using Android.Runtime;
using Java.Interop;

namespace Com.Connectsdk.Discovery {
	[global::Android.Runtime.Register ("com/connectsdk/discovery/CapabilityFilter", DoNotGenerateAcw=true)]
	public class CapabilityFilter : global::Java.Lang.Object {
		/// <summary>
		/// Exposes the JNI class handle that _members resolves from the class name.
		/// </summary>
		internal static IntPtr class_ref => _members.JniPeerType.PeerReference.Handle;

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override Java.Interop.JniPeerMembers JniPeerMembers => _members;

		/// <summary>
		/// Like ThresholdType below, this takes its value from _members and reports the Java class
		/// and managed type that this wrapper binds.
		/// </summary>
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
		protected CapabilityFilter (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe CapabilityFilter () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero Handle means a Java object is already bound, so no second instance is
			// created.
			if (Handle != IntPtr.Zero)
				return;

			// SetHandle runs between the two creation steps, so the wrapper already owns the new
			// object's reference when FinishCreateInstance completes construction.
			var __o = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		[global::Android.Runtime.Register (".ctor", "([Ljava/lang/String;)V", "")]
		public unsafe CapabilityFilter (params string[] capabilities) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

		  // Copies the managed strings into a new Java String[] held as a local reference.
		  IntPtr native_capabilities = JNIEnv.NewArray (capabilities);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_capabilities);
				var __o = _members.InstanceMethods.StartCreateInstance ("([Ljava/lang/String;)V", GetType (), __args);
				SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("([Ljava/lang/String;)V", this, __args);
			} finally {
				// Copying back makes any change the Java side made to the array elements visible
				// in the caller's array. A null argument has nothing to copy or delete.
				if (capabilities != null) {
					JNIEnv.CopyArray (native_capabilities, capabilities);
					JNIEnv.DeleteLocalRef (native_capabilities);
				}
				// Keeps the managed array reachable until the native call and the copy-back have
				// finished.
				GC.KeepAlive (capabilities);
			}
		}

		[global::Android.Runtime.Register (".ctor", "(Ljava/util/List;)V", "")]
		public unsafe CapabilityFilter (global::System.Collections.Generic.IList<string> capabilities) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

		  // Converts the list into a java.util.List local reference, which the finally block
		  // always deletes.
		  IntPtr native_capabilities = global::Android.Runtime.JavaList<string>.ToLocalJniHandle (capabilities);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_capabilities);
				var __o = _members.InstanceMethods.StartCreateInstance ("(Ljava/util/List;)V", GetType (), __args);
				SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/util/List;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_capabilities);
				GC.KeepAlive (capabilities);
			}
		}


		/// <summary>
		/// Stays null until the handler below first builds it. After that it is reused for every
		/// call.
		/// </summary>
		static Delegate cb_addCapabilities_arrayLjava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// The Register attribute on AddCapabilities names this handler, and the runtime asks it
		/// for the native entry point that Java calls of addCapabilities(String[]) use.
		/// </summary>
		static Delegate GetAddCapabilities_arrayLjava_lang_String_Handler ()
		{
			if (cb_addCapabilities_arrayLjava_lang_String_ == null)
				cb_addCapabilities_arrayLjava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_AddCapabilities_arrayLjava_lang_String_);
			return cb_addCapabilities_arrayLjava_lang_String_;
		}

		/// <summary>
		/// Finds the managed peer for native__this, copies the Java array into a managed string[],
		/// and dispatches to the possibly overridden AddCapabilities. It then writes the managed
		/// array back so Java sees any edits.
		/// </summary>
		static void n_AddCapabilities_arrayLjava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_capabilities)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Connectsdk.Discovery.CapabilityFilter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var capabilities = (string[]) JNIEnv.GetArray (native_capabilities, JniHandleOwnership.DoNotTransfer, typeof (string));
			__this.AddCapabilities (capabilities);
			if (capabilities != null)
				JNIEnv.CopyArray (capabilities, native_capabilities);
		}
#pragma warning restore 0169

		[global::Android.Runtime.Register ("addCapabilities", "([Ljava/lang/String;)V", "GetAddCapabilities_arrayLjava_lang_String_Handler")]
		public virtual unsafe void AddCapabilities (params string[] capabilities)
		{
			// Any change Java makes to the array during the call is copied back into capabilities
			// in the finally block.
			IntPtr native_capabilities = JNIEnv.NewArray (capabilities);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_capabilities);
				// The method key is the Java name joined to its JNI signature by a dot. The same
				// form is used for every lookup through _members.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("addCapabilities.([Ljava/lang/String;)V", this, __args);
			} finally {
				if (capabilities != null) {
					JNIEnv.CopyArray (native_capabilities, capabilities);
					JNIEnv.DeleteLocalRef (native_capabilities);
				}
				GC.KeepAlive (capabilities);
			}
		}

		static Delegate cb_addCapabilities_Ljava_util_List_;
#pragma warning disable 0169
		static Delegate GetAddCapabilities_Ljava_util_List_Handler ()
		{
			if (cb_addCapabilities_Ljava_util_List_ == null)
				cb_addCapabilities_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_AddCapabilities_Ljava_util_List_);
			return cb_addCapabilities_Ljava_util_List_;
		}

		static void n_AddCapabilities_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_capabilities)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Connectsdk.Discovery.CapabilityFilter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// DoNotTransfer wraps the Java list without taking ownership of the caller's
			// reference.
			var capabilities = global::Android.Runtime.JavaList<string>.FromJniHandle (native_capabilities, JniHandleOwnership.DoNotTransfer);
			__this.AddCapabilities (capabilities);
		}
#pragma warning restore 0169

		[global::Android.Runtime.Register ("addCapabilities", "(Ljava/util/List;)V", "GetAddCapabilities_Ljava_util_List_Handler")]
		public virtual unsafe void AddCapabilities (global::System.Collections.Generic.IList<string> capabilities)
		{
			// Unlike the array overload, nothing is copied back, so Java-side changes to the list
			// do not reach the managed IList.
			IntPtr native_capabilities = global::Android.Runtime.JavaList<string>.ToLocalJniHandle (capabilities);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_capabilities);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("addCapabilities.(Ljava/util/List;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_capabilities);
				GC.KeepAlive (capabilities);
			}
		}

		/// <summary>
		/// Reads and writes the Java field capabilities directly. Only the non-generic IList type
		/// is exposed.
		/// </summary>
		[global::Android.Runtime.Register ("capabilities")]
		public unsafe global::System.Collections.IList Capabilities {
			get {
				const string __id = "capabilities.Ljava/util/List;";
				var __v = _members.InstanceFields.GetObjectValue (__id, this);
				// TransferLocalRef gives the returned JavaList ownership of the local reference
				// that GetObjectValue produced.
				return global::Android.Runtime.JavaList.FromJniHandle (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				const string __id = "capabilities.Ljava/util/List;";
				// The setter stores a new Java list built from value. Deleting the local reference
				// afterwards does not affect the field, which keeps the object on the Java side.
				IntPtr native_value = global::Android.Runtime.JavaList.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		static Delegate cb_addCapability_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetAddCapability_Ljava_lang_String_Handler ()
		{
			if (cb_addCapability_Ljava_lang_String_ == null)
				cb_addCapability_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_AddCapability_Ljava_lang_String_);
			return cb_addCapability_Ljava_lang_String_;
		}

		/// <summary>
		/// Converts the Java string to a managed one and dispatches to the possibly overridden
		/// AddCapability.
		/// </summary>
		static void n_AddCapability_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_capability)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Connectsdk.Discovery.CapabilityFilter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var capability = JNIEnv.GetString (native_capability, JniHandleOwnership.DoNotTransfer);
			__this.AddCapability (capability);
		}
#pragma warning restore 0169

		[global::Android.Runtime.Register ("addCapability", "(Ljava/lang/String;)V", "GetAddCapability_Ljava_lang_String_Handler")]
		public virtual unsafe void AddCapability (string capability)
		{
			// The Java string exists only for this call. The finally block deletes it even when
			// the call throws.
			IntPtr native_capability = JNIEnv.NewString (capability);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_capability);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("addCapability.(Ljava/lang/String;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_capability);
			}
		}

		/// <summary>
		/// Shared by every member of the class to resolve the Java methods, fields and constructors
		/// by name and signature.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/connectsdk/discovery/CapabilityFilter", typeof (CapabilityFilter));
	}
}
