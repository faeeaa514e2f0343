/*
 * Bridges managed code to a Java class of static calls. EnableInAppMessaging takes a bool;
 * Initialize and SetContactKey take their arguments plus an optional Callback, whose onCompleted
 * the Java side may call later. ICallback is the managed side of that callback: ICallbackInvoker
 * wraps a Java object that implements it so managed code can call onCompleted, and its static
 * handler routes Java calls into managed implementations. InitStatus wraps a Java enum and reads
 * its constants through static field access. Every call is resolved through a per-type _members
 * cache, and managed arguments are kept alive with GC.KeepAlive until each Java call returns.
 */
using System;
using System.ComponentModel;
using Android.Runtime;
using Java.Interop;

using Java.Lang;

namespace Com.Cyrodor.Musicnativebindingandroidlib {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.cyrodor.musicnativebindingandroidlib']/class[@name='MarketingCloudNativeAndroid']"
	[global::Android.Runtime.Register ("com/cyrodor/musicnativebindingandroidlib/MarketingCloudNativeAndroid", DoNotGenerateAcw=true)]
	public class MarketingCloudNativeAndroid : global::Java.Lang.Object {
		// Metadata.xml XPath interface reference: path="/api/package[@name='com.cyrodor.musicnativebindingandroidlib']/class[@name='MarketingCloudNativeAndroid']/interface[@name='MarketingCloudNativeAndroid.Callback']"
		[Register ("com/cyrodor/musicnativebindingandroidlib/MarketingCloudNativeAndroid$Callback", "", "Com.Cyrodor.Musicnativebindingandroidlib.MarketingCloudNativeAndroid/ICallbackInvoker")]
		[global::Java.Interop.JavaTypeParameters (new string [] {"T"})]
		public interface ICallback : IJavaObject, IDisposable, IJavaPeerable {

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.musicnativebindingandroidlib']/class[@name='MarketingCloudNativeAndroid']/interface[@name='MarketingCloudNativeAndroid.Callback']/method[@name='onCompleted' and count(parameter)=1 and parameter[1][@type='T']]"
			[Register ("onCompleted", "(Ljava/lang/Object;)V", "GetOnCompleted_Ljava_lang_Object_Handler:Com.Cyrodor.Musicnativebindingandroidlib.MarketingCloudNativeAndroid/ICallbackInvoker, MusicNativeBindingAndroid")]
			void OnCompleted (Java.Lang.Object p0);
		}

		/// <summary>
		/// Stands in for a Java object that implements Callback but has no managed peer.
		/// GetObject&lt;ICallback&gt; on such a handle yields one of these, and its OnCompleted
		/// forwards to the Java method through JNI.
		/// </summary>
		[global::Android.Runtime.Register ("com/cyrodor/musicnativebindingandroidlib/MarketingCloudNativeAndroid$Callback", DoNotGenerateAcw=true)]
		internal class ICallbackInvoker : global::Java.Lang.Object, ICallback {
			/// <summary>
			/// Cached marshaling delegate for n_OnCompleted_Ljava_lang_Object_, built on the first
			/// request and reused afterwards.
			/// </summary>
			static Delegate cb_onCompleted_Ljava_lang_Object_;
#pragma warning disable 0169
			/// <summary>
			/// This is the handler named in ICallback.OnCompleted's registration. The runtime calls
			/// it when binding the Java onCompleted native method of a managed implementation, so
			/// the delegate must match _JniMarshal_PPL_V.
			/// </summary>
			static Delegate GetOnCompleted_Ljava_lang_Object_Handler ()
			{
				// JNINativeWrapper.CreateDelegate wraps the method so a managed exception thrown
				// inside the callback is handled at the JNI boundary instead of unwinding through
				// native frames.
				if (cb_onCompleted_Ljava_lang_Object_ == null)
					cb_onCompleted_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnCompleted_Ljava_lang_Object_);
				return cb_onCompleted_Ljava_lang_Object_;
			}

			/// <summary>
			/// The entry point Java reaches. jnienv is the calling thread's environment,
			/// native__this is the Java object receiving onCompleted, and native_p0 is its
			/// argument. Both references belong to the JNI call, hence DoNotTransfer, so nothing
			/// here deletes them.
			/// </summary>
			static void n_OnCompleted_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				// Looks up the managed object bound to the Java receiver; the null-forgiving
				// operator assumes such a peer exists.
				global::Com.Cyrodor.Musicnativebindingandroidlib.MarketingCloudNativeAndroid.ICallback __this = global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Musicnativebindingandroidlib.MarketingCloudNativeAndroid.ICallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// A null Java argument arrives as a zero handle and is passed on to OnCompleted as
				// null.
				global::Java.Lang.Object p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.OnCompleted (p0);
			}
#pragma warning restore 0169

			/// <summary>
			/// Global reference to the wrapped object's concrete Java class, not the Callback
			/// interface. This instance owns it and frees it in Dispose.
			/// </summary>
			IntPtr class_ref;

			/// <summary>
			/// The Callback interface class itself, shared by all invokers; only Validate reads it.
			/// </summary>
			static IntPtr java_class_ref {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "IDE0051:Remove unused private members", Justification = "Field initializer method to ensure _members is initialized")]
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/cyrodor/musicnativebindingandroidlib/MarketingCloudNativeAndroid$Callback", typeof (ICallbackInvoker));

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[EditorBrowsable (EditorBrowsableState.Advanced)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[EditorBrowsable (EditorBrowsableState.Advanced)]
			protected override IntPtr ThresholdClass {
				// Reports the concrete class of the wrapped object, not the interface.
				get { return class_ref; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[EditorBrowsable (EditorBrowsableState.Advanced)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Hides the base GetObject so the result comes back typed as ICallback.
			/// </summary>
			public static new ICallback? GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return Java.Lang.Object.GetObject<ICallback> (handle, transfer);
			}

			/// <summary>
			/// Runs inside the constructor's base-call arguments, before any peer state exists. A
			/// handle to an object that does not implement Callback throws InvalidCastException
			/// naming the object's actual Java class.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException ($"Unable to convert instance of type '{JNIEnv.GetClassNameFromInstance (handle)}' to type 'com.cyrodor.musicnativebindingandroidlib.MarketingCloudNativeAndroid.Callback'.");
				return handle;
			}

			/// <summary>
			/// Deletes this instance's class reference once; zeroing it makes a second Dispose skip
			/// the delete. base.Dispose then releases the object handle.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			/// <summary>
			/// GetObjectClass returns a local reference that stops being valid once the current
			/// native call returns. It is promoted to a global reference for later OnCompleted
			/// calls, and the local one is dropped at once.
			/// </summary>
			public ICallbackInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			/// <summary>
			/// Method ID for onCompleted, cached per instance because it is looked up against this
			/// instance's class_ref; zero means it has not been fetched yet.
			/// </summary>
			IntPtr id_onCompleted_Ljava_lang_Object_;
			public unsafe void OnCompleted (Java.Lang.Object? p0)
			{
				// A JNI method ID stays valid while its class is loaded, and the global class_ref
				// keeps the class loaded, so one lookup serves all later calls.
				if (id_onCompleted_Ljava_lang_Object_ == IntPtr.Zero)
					id_onCompleted_Ljava_lang_Object_ = JNIEnv.GetMethodID (class_ref, "onCompleted", "(Ljava/lang/Object;)V");
				// A new local reference for the argument; null becomes a zero handle and Java
				// receives null.
				IntPtr native_p0 = JNIEnv.ToLocalJniHandle (p0);
				// One-element argument array on the stack, matching the single Object parameter in
				// the signature.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				// Calls onCompleted on the wrapped Java object through Handle, so the object's own
				// override is the one that runs.
				JNIEnv.CallVoidMethod (Handle, id_onCompleted_Ljava_lang_Object_, __args);
				// Releases the argument's local reference once Java has returned.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.cyrodor.musicnativebindingandroidlib']/class[@name='MarketingCloudNativeAndroid']/class[@name='MarketingCloudNativeAndroid.InitStatus']"
		[global::Android.Runtime.Register ("com/cyrodor/musicnativebindingandroidlib/MarketingCloudNativeAndroid$InitStatus", DoNotGenerateAcw=true)]
		public sealed class InitStatus : global::Java.Lang.Enum {


			// Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.musicnativebindingandroidlib']/class[@name='MarketingCloudNativeAndroid']/class[@name='MarketingCloudNativeAndroid.InitStatus']/field[@name='DEGRADED_FUNCTIONALITY']"
			[Register ("DEGRADED_FUNCTIONALITY")]
			public static global::Com.Cyrodor.Musicnativebindingandroidlib.MarketingCloudNativeAndroid.InitStatus DegradedFunctionality {
				// Each read fetches the static field again and wraps the returned local reference.
				// GetObject can return the peer already bound to that Java constant, so repeated
				// reads need not create new wrappers.
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Musicnativebindingandroidlib.MarketingCloudNativeAndroid.InitStatus> (_members.StaticFields.GetObjectValue ("DEGRADED_FUNCTIONALITY.Lcom/cyrodor/musicnativebindingandroidlib/MarketingCloudNativeAndroid$InitStatus;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.musicnativebindingandroidlib']/class[@name='MarketingCloudNativeAndroid']/class[@name='MarketingCloudNativeAndroid.InitStatus']/field[@name='GOOGLE_PLAY_SERVICES_RESOLVABLE_ERROR']"
			[Register ("GOOGLE_PLAY_SERVICES_RESOLVABLE_ERROR")]
			public static global::Com.Cyrodor.Musicnativebindingandroidlib.MarketingCloudNativeAndroid.InitStatus GooglePlayServicesResolvableError {
				get {
					// Same lookup as the other constants; only the field name in the key differs.
					return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Musicnativebindingandroidlib.MarketingCloudNativeAndroid.InitStatus> (_members.StaticFields.GetObjectValue ("GOOGLE_PLAY_SERVICES_RESOLVABLE_ERROR.Lcom/cyrodor/musicnativebindingandroidlib/MarketingCloudNativeAndroid$InitStatus;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.musicnativebindingandroidlib']/class[@name='MarketingCloudNativeAndroid']/class[@name='MarketingCloudNativeAndroid.InitStatus']/field[@name='MESSAGING_PERMISSION_ERROR']"
			[Register ("MESSAGING_PERMISSION_ERROR")]
			public static global::Com.Cyrodor.Musicnativebindingandroidlib.MarketingCloudNativeAndroid.InitStatus MessagingPermissionError {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Musicnativebindingandroidlib.MarketingCloudNativeAndroid.InitStatus> (_members.StaticFields.GetObjectValue ("MESSAGING_PERMISSION_ERROR.Lcom/cyrodor/musicnativebindingandroidlib/MarketingCloudNativeAndroid$InitStatus;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.musicnativebindingandroidlib']/class[@name='MarketingCloudNativeAndroid']/class[@name='MarketingCloudNativeAndroid.InitStatus']/field[@name='SSL_PROVIDER_ENABLEMENT_ERROR']"
			[Register ("SSL_PROVIDER_ENABLEMENT_ERROR")]
			public static global::Com.Cyrodor.Musicnativebindingandroidlib.MarketingCloudNativeAndroid.InitStatus SslProviderEnablementError {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Musicnativebindingandroidlib.MarketingCloudNativeAndroid.InitStatus> (_members.StaticFields.GetObjectValue ("SSL_PROVIDER_ENABLEMENT_ERROR.Lcom/cyrodor/musicnativebindingandroidlib/MarketingCloudNativeAndroid$InitStatus;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.musicnativebindingandroidlib']/class[@name='MarketingCloudNativeAndroid']/class[@name='MarketingCloudNativeAndroid.InitStatus']/field[@name='SUCCESS']"
			[Register ("SUCCESS")]
			public static global::Com.Cyrodor.Musicnativebindingandroidlib.MarketingCloudNativeAndroid.InitStatus Success {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Musicnativebindingandroidlib.MarketingCloudNativeAndroid.InitStatus> (_members.StaticFields.GetObjectValue ("SUCCESS.Lcom/cyrodor/musicnativebindingandroidlib/MarketingCloudNativeAndroid$InitStatus;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.musicnativebindingandroidlib']/class[@name='MarketingCloudNativeAndroid']/class[@name='MarketingCloudNativeAndroid.InitStatus']/field[@name='UNUSABLE']"
			[Register ("UNUSABLE")]
			public static global::Com.Cyrodor.Musicnativebindingandroidlib.MarketingCloudNativeAndroid.InitStatus Unusable {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Musicnativebindingandroidlib.MarketingCloudNativeAndroid.InitStatus> (_members.StaticFields.GetObjectValue ("UNUSABLE.Lcom/cyrodor/musicnativebindingandroidlib/MarketingCloudNativeAndroid$InitStatus;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// JNI handle of the enum's Java class, resolved through the shared member cache.
			/// </summary>
			internal static IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Member cache for the nested Java class; the $ in the name is how JNI spells a nested
			/// class.
			/// </summary>
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "IDE0051:Remove unused private members", Justification = "Field initializer method to ensure _members is initialized")]
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/cyrodor/musicnativebindingandroidlib/MarketingCloudNativeAndroid$InitStatus", typeof (InitStatus));

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[EditorBrowsable (EditorBrowsableState.Advanced)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[EditorBrowsable (EditorBrowsableState.Advanced)]
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[EditorBrowsable (EditorBrowsableState.Advanced)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Internal, so managed code cannot create new constants; instances come from Java, as
			/// through the static fields, ValueOf and Values.
			/// </summary>
			internal InitStatus (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.musicnativebindingandroidlib']/class[@name='MarketingCloudNativeAndroid']/class[@name='MarketingCloudNativeAndroid.InitStatus']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Lcom/cyrodor/musicnativebindingandroidlib/MarketingCloudNativeAndroid$InitStatus;", "")]
			public static unsafe global::Com.Cyrodor.Musicnativebindingandroidlib.MarketingCloudNativeAndroid.InitStatus ValueOf (string name)
			{
				// Converts the name to a Java string for the enum's static valueOf. Like any Java
				// enum valueOf, it needs an exact, case-sensitive constant name such as "SUCCESS"
				// and throws for anything else, including null.
				IntPtr native_name = JNIEnv.NewString (name);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_name);
					var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/cyrodor/musicnativebindingandroidlib/MarketingCloudNativeAndroid$InitStatus;", __args);
					// Wraps the returned constant; the null-forgiving operator reflects that
					// valueOf either returns a constant or throws.
					return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Musicnativebindingandroidlib.MarketingCloudNativeAndroid.InitStatus> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
					// Frees the temporary name string whether valueOf returned or threw.
					JNIEnv.DeleteLocalRef (native_name);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.musicnativebindingandroidlib']/class[@name='MarketingCloudNativeAndroid']/class[@name='MarketingCloudNativeAndroid.InitStatus']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lcom/cyrodor/musicnativebindingandroidlib/MarketingCloudNativeAndroid$InitStatus;", "")]
			public static unsafe global::Com.Cyrodor.Musicnativebindingandroidlib.MarketingCloudNativeAndroid.InitStatus[] Values ()
			{
				// values() returns a new Java array of the constants in declaration order.
				// GetArray copies it into a managed InitStatus array, wrapping each element, and
				// TransferLocalRef releases the array reference.
				return (global::Com.Cyrodor.Musicnativebindingandroidlib.MarketingCloudNativeAndroid.InitStatus[]) JNIEnv.GetArray (_members.StaticMethods.InvokeObjectMethod ("values.()[Lcom/cyrodor/musicnativebindingandroidlib/MarketingCloudNativeAndroid$InitStatus;", null).Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Cyrodor.Musicnativebindingandroidlib.MarketingCloudNativeAndroid.InitStatus));
			}

		}


		/// <summary>
		/// JNI handle of the outer Java class, read from the member cache each time.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Static member cache for the outer class; EnableInAppMessaging, Initialize and
		/// SetContactKey all resolve their Java methods through it.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "IDE0051:Remove unused private members", Justification = "Field initializer method to ensure _members is initialized")]
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/cyrodor/musicnativebindingandroidlib/MarketingCloudNativeAndroid", typeof (MarketingCloudNativeAndroid));

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Binds to an existing Java instance instead of creating one.
		/// </summary>
		protected MarketingCloudNativeAndroid (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.cyrodor.musicnativebindingandroidlib']/class[@name='MarketingCloudNativeAndroid']/constructor[@name='MarketingCloudNativeAndroid' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe MarketingCloudNativeAndroid ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Same guard as in MarketingCloudInitConfig: when a handle is already bound, no second
			// Java object is created.
			if (Handle != IntPtr.Zero)
				return;

			const string __id = "()V";
			
			// Calls the no-argument Java constructor for the runtime type, takes ownership of the
			// new reference, then finishes construction once the handle is bound.
			var __o = _members.InstanceMethods.StartCreateInstance (__id, GetType (), null);
			SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (__id, this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.musicnativebindingandroidlib']/class[@name='MarketingCloudNativeAndroid']/method[@name='EnableInAppMessaging' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("EnableInAppMessaging", "(Z)V", "")]
		public static unsafe void EnableInAppMessaging (bool enabled)
		{
			// The bool goes across as a JNI boolean in a one-element stack array; nothing is
			// allocated, so nothing needs cleanup.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (enabled);
			// Static call keyed by name and signature; the method ID is looked up on the first
			// call and reused after that.
			_members.StaticMethods.InvokeVoidMethod ("EnableInAppMessaging.(Z)V", __args);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.musicnativebindingandroidlib']/class[@name='MarketingCloudNativeAndroid']/method[@name='Initialize' and count(parameter)=2 and parameter[1][@type='com.cyrodor.musicnativebindingandroidlib.MarketingCloudInitConfig'] and parameter[2][@type='com.cyrodor.musicnativebindingandroidlib.MarketingCloudNativeAndroid.Callback&lt;java.lang.Object&gt;']]"
		[Register ("Initialize", "(Lcom/cyrodor/musicnativebindingandroidlib/MarketingCloudInitConfig;Lcom/cyrodor/musicnativebindingandroidlib/MarketingCloudNativeAndroid$Callback;)V", "")]
		public static unsafe void Initialize (MarketingCloudInitConfig cfg, MarketingCloudNativeAndroid.ICallback? callback)
		{
			// Both arguments are passed as their peers' existing handles, not new local
			// references, so there is nothing to delete afterwards; the try is there for the
			// KeepAlive calls.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// A null config goes across as a zero handle and reaches Java as null; this method
				// does not check it.
				__args [0] = new JniArgumentValue ((cfg == null) ? IntPtr.Zero : ((global::Java.Lang.Object) cfg).Handle);
				// The callback is cast to Java.Lang.Object to reach its handle, so an ICallback
				// implementation that is not a Java.Lang.Object throws InvalidCastException here;
				// null goes across as a zero handle.
				__args [1] = new JniArgumentValue ((callback == null) ? IntPtr.Zero : ((global::Java.Lang.Object) callback).Handle);
				_members.StaticMethods.InvokeVoidMethod ("Initialize.(Lcom/cyrodor/musicnativebindingandroidlib/MarketingCloudInitConfig;Lcom/cyrodor/musicnativebindingandroidlib/MarketingCloudNativeAndroid$Callback;)V", __args);
			} finally {
				// Keeps both managed peers reachable until the Java call returns. Otherwise the
				// collector could finalize a peer and release its handle while Java is still using
				// the raw handle copied into the argument array.
				global::System.GC.KeepAlive (cfg);
				global::System.GC.KeepAlive (callback);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.musicnativebindingandroidlib']/class[@name='MarketingCloudNativeAndroid']/method[@name='SetContactKey' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.cyrodor.musicnativebindingandroidlib.MarketingCloudNativeAndroid.Callback&lt;java.lang.Object&gt;']]"
		[Register ("SetContactKey", "(Ljava/lang/String;Lcom/cyrodor/musicnativebindingandroidlib/MarketingCloudNativeAndroid$Callback;)V", "")]
		public static unsafe void SetContactKey (string key, MarketingCloudNativeAndroid.ICallback? callback)
		{
			// Converts the key to a new Java string local reference; a null key becomes a zero
			// handle and reaches Java as null.
			IntPtr native_key = JNIEnv.NewString (key);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_key);
				__args [1] = new JniArgumentValue ((callback == null) ? IntPtr.Zero : ((global::Java.Lang.Object) callback).Handle);
				_members.StaticMethods.InvokeVoidMethod ("SetContactKey.(Ljava/lang/String;Lcom/cyrodor/musicnativebindingandroidlib/MarketingCloudNativeAndroid$Callback;)V", __args);
			} finally {
				// The key string is a temporary local reference and is released here; the callback
				// uses its peer's own handle, so it only needs KeepAlive.
				JNIEnv.DeleteLocalRef (native_key);
				global::System.GC.KeepAlive (callback);
			}
		}

	}
}
