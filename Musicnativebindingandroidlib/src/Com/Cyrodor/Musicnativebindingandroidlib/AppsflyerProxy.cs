/*
 * Binds the Java class com/cyrodor/musicnativebindingandroidlib/AppsflyerProxy to .NET. Each
 * static method packs its arguments into JNI argument values and calls the matching Java static
 * method through the shared _members table, using a "name.signature" key. Any result is converted
 * back to a .NET value. The nested IAppsFlyerConversionListener interface carries four callbacks
 * that go both ways: Java calls on a managed implementation arrive through the invoker's static n_
 * handlers, and the invoker wraps a Java-side implementation so managed code can call it. Context
 * and listener arguments cross as raw handles, so each wrapper keeps the managed objects alive
 * until its Java call returns.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Android.Content;
using System.Collections.Generic;
using Java.Lang;
using Java.Interop;

namespace Com.Cyrodor.Musicnativebindingandroidlib;

/// <summary>
/// DoNotGenerateAcw stops the build from emitting a Java class for this type, because the Java
/// class named here must already exist in the bound library.
/// </summary>
[Register("com/cyrodor/musicnativebindingandroidlib/AppsflyerProxy", DoNotGenerateAcw = true)]
public class AppsflyerProxy : Java.Lang.Object
{
	/// <summary>
	/// Resolved through _members rather than cached in a field. The new modifier hides the member
	/// of the same name on Java.Lang.Object.
	/// </summary>
	internal static new IntPtr class_ref {
		get {
			return _members.JniPeerType.PeerReference.Handle;
		}
	}

	[EditorBrowsable (EditorBrowsableState.Never)]
	[DebuggerBrowsable (DebuggerBrowsableState.Never)]
	public override global::Java.Interop.JniPeerMembers JniPeerMembers {
		get { return _members; }
	}

	/// <summary>
	/// ThresholdClass and ThresholdType tell the Java.Lang.Object base which Java class and managed
	/// type mark the binding boundary when it dispatches member calls.
	/// </summary>
	[EditorBrowsable (EditorBrowsableState.Never)]
	[DebuggerBrowsable (DebuggerBrowsableState.Never)]
	protected override IntPtr ThresholdClass {
		get { return _members.JniPeerType.PeerReference.Handle; }
	}

	[EditorBrowsable (EditorBrowsableState.Never)]
	[DebuggerBrowsable (DebuggerBrowsableState.Never)]
	protected override global::System.Type ThresholdType {
		get { return _members.ManagedPeerType; }
	}

	/// <summary>
	/// Wraps an existing Java instance; transfer decides whether this wrapper takes over the given
	/// reference or leaves it with the caller.
	/// </summary>
	protected AppsflyerProxy (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

	[Register (".ctor", "()V", "")]
	public unsafe AppsflyerProxy ()
		: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
	{
		// A handle can already be set when the Java side created the object and activated this
		// managed peer for it; building a second Java instance would then orphan the first.
		if (Handle != IntPtr.Zero)
			return;

		// Creation is split into steps: allocate the Java object, adopt its local reference as
		// this wrapper's handle, then run the Java no-argument constructor against that handle.
		var __o = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
		SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
		_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
	}

	[Register ("RegisterConversionListener", "(Landroid/content/Context;Lcom/cyrodor/musicnativebindingandroidlib/AppsflyerProxy$IAppsFlyerConversionListener;)V", "")]
	public static unsafe void RegisterConversionListener (global::Android.Content.Context? applicationContext, global::Com.Cyrodor.Musicnativebindingandroidlib.AppsflyerProxy.IAppsFlyerConversionListener? conversionListener)
	{
		try {
			var __args = stackalloc JniArgumentValue [2];
			// A null context or listener is sent as a zero handle, which Java receives as null.
			__args [0] = new JniArgumentValue ((applicationContext == null) ? IntPtr.Zero : ((global::Java.Lang.Object) applicationContext).Handle);
			__args [1] = new JniArgumentValue ((conversionListener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) conversionListener).Handle);
			_members.StaticMethods.InvokeVoidMethod ("RegisterConversionListener.(Landroid/content/Context;Lcom/cyrodor/musicnativebindingandroidlib/AppsflyerProxy$IAppsFlyerConversionListener;)V", __args);
		} finally {
			// Only the raw handles went into the argument block, so without these calls the
			// collector could finalize the wrappers and release their handles while Java is still
			// using them.
			GC.KeepAlive (applicationContext);
			GC.KeepAlive (conversionListener);
		}
	}

	[Register ("SetDebugLog", "(Z)V", "")]
	public static unsafe void SetDebugLog (bool enabled)
	{
		var __args = stackalloc JniArgumentValue [1];
		__args [0] = new JniArgumentValue (enabled);
		_members.StaticMethods.InvokeVoidMethod ("SetDebugLog.(Z)V", __args);
	}

	[Register ("Start", "(Landroid/content/Context;Ljava/lang/String;)V", "")]
	public static unsafe void Start (global::Android.Content.Context? applicationContext, string appKey)
	{
		// NewString makes a Java string as a local reference. The finally block deletes it even
		// when the Java call throws, so repeated calls do not fill the local reference table.
		var native_appKey = JNIEnv.NewString (appKey);
		try {
			var __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue ((applicationContext == null) ? IntPtr.Zero : ((global::Java.Lang.Object) applicationContext).Handle);
			__args [1] = new JniArgumentValue (native_appKey);
			_members.StaticMethods.InvokeVoidMethod ("Start.(Landroid/content/Context;Ljava/lang/String;)V", __args);
		} finally {
			JNIEnv.DeleteLocalRef (native_appKey);
			GC.KeepAlive (applicationContext);
		}
	}

	[Register ("getAppsFlyerUID", "(Landroid/content/Context;)Ljava/lang/String;", "")]
	public static unsafe string? GetAppsFlyerUID (global::Android.Content.Context? context)
	{
		try {
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
			var __rm = _members.StaticMethods.InvokeObjectMethod ("getAppsFlyerUID.(Landroid/content/Context;)Ljava/lang/String;", __args);
			// TransferLocalRef lets GetString release the returned local reference after copying
			// the characters into a .NET string.
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		} finally {
			GC.KeepAlive (context);
		}
	}

	/// <summary>
	/// A single table of JNI peer members for the Java class. Every static method call, the
	/// instance constructor and the class handle go through it.
	/// </summary>
	static readonly JniPeerMembers _members = new XAPeerMembers ("com/cyrodor/musicnativebindingandroidlib/AppsflyerProxy", typeof (AppsflyerProxy));

	/// <summary>
	/// Used when Java hands managed code a listener object that has no managed peer. It calls the
	/// Java methods through JNI, and its static handler getters supply the native callbacks for
	/// managed implementations.
	/// </summary>
	[global::Android.Runtime.Register ("com/cyrodor/musicnativebindingandroidlib/AppsflyerProxy$IAppsFlyerConversionListener", DoNotGenerateAcw=true)]
	internal class IAppsFlyerConversionListenerInvoker : global::Java.Lang.Object, IAppsFlyerConversionListener {
		IntPtr class_ref;

		static IntPtr java_class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[EditorBrowsable (EditorBrowsableState.Never)]
		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[EditorBrowsable (EditorBrowsableState.Never)]
		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		[EditorBrowsable (EditorBrowsableState.Never)]
		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		public static IAppsFlyerConversionListener? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IAppsFlyerConversionListener> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// Runs before the base constructor receives the handle, so a Java object that does not
			// implement the listener interface is rejected with InvalidCastException and is never
			// wrapped.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.cyrodor.musicnativebindingandroidlib.AppsflyerProxy.IAppsFlyerConversionListener"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Zeroing class_ref after deleting the global reference means a second Dispose skips
			// the delete instead of freeing the same reference twice.
			if (class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (class_ref);
			class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IAppsFlyerConversionListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// Keeps the object's actual runtime class as a global reference, because a local
			// reference would be invalid after this call. The method IDs below are looked up
			// against that class.
			var lref = JNIEnv.GetObjectClass (Handle);
			class_ref = JNIEnv.NewGlobalRef (lref);
			JNIEnv.DeleteLocalRef (lref);
		}

		static Delegate? cb_OnAppOpenAttribution_Ljava_util_Map_;
#pragma warning disable 0169
		/// <summary>
		/// Returns a delegate created once and kept in the static field, so the same delegate is
		/// reused each time. The interface's Register attribute names this getter, which is how the
		/// runtime binds the Java native OnAppOpenAttribution to
		/// n_OnAppOpenAttribution_Ljava_util_Map_.
		/// </summary>
		static Delegate GetOnAppOpenAttribution_Ljava_util_Map_Handler ()
		{
			if (cb_OnAppOpenAttribution_Ljava_util_Map_ is null)
				cb_OnAppOpenAttribution_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnAppOpenAttribution_Ljava_util_Map_);
			return cb_OnAppOpenAttribution_Ljava_util_Map_;
		}

		static void n_OnAppOpenAttribution_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// Finds the managed listener that backs the Java object. DoNotTransfer leaves the
			// reference with the JNI caller, which owns it for the duration of the call.
			var __this = global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Musicnativebindingandroidlib.AppsflyerProxy.IAppsFlyerConversionListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The Java map is wrapped rather than copied, again without taking the reference.
			global::System.Collections.Generic.IDictionary<string, string>? p0 = global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnAppOpenAttribution (p0);
		}
#pragma warning restore 0169

		IntPtr id_OnAppOpenAttribution_Ljava_util_Map_;
		public unsafe void OnAppOpenAttribution (global::System.Collections.Generic.IDictionary<string, string>? p0)
		{
			// The method ID is cached per instance on first use, because it depends on the class
			// held in class_ref.
			if (id_OnAppOpenAttribution_Ljava_util_Map_ == IntPtr.Zero)
				id_OnAppOpenAttribution_Ljava_util_Map_ = JNIEnv.GetMethodID (class_ref, "OnAppOpenAttribution", "(Ljava/util/Map;)V");
			// The dictionary is turned into a Java map local reference, which is deleted once
			// CallVoidMethod returns.
			IntPtr native_p0 = global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (p0);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			JNIEnv.CallVoidMethod (Handle, id_OnAppOpenAttribution_Ljava_util_Map_, __args);
			JNIEnv.DeleteLocalRef (native_p0);
		}

		static Delegate? cb_OnAttributionFailure_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetOnAttributionFailure_Ljava_lang_String_Handler ()
		{
			if (cb_OnAttributionFailure_Ljava_lang_String_ is null)
				cb_OnAttributionFailure_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnAttributionFailure_Ljava_lang_String_);
			return cb_OnAttributionFailure_Ljava_lang_String_;
		}

		static void n_OnAttributionFailure_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Musicnativebindingandroidlib.AppsflyerProxy.IAppsFlyerConversionListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnAttributionFailure (p0);
		}
#pragma warning restore 0169

		IntPtr id_OnAttributionFailure_Ljava_lang_String_;
		public unsafe void OnAttributionFailure (string? p0)
		{
			if (id_OnAttributionFailure_Ljava_lang_String_ == IntPtr.Zero)
				id_OnAttributionFailure_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "OnAttributionFailure", "(Ljava/lang/String;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			JNIEnv.CallVoidMethod (Handle, id_OnAttributionFailure_Ljava_lang_String_, __args);
			JNIEnv.DeleteLocalRef (native_p0);
		}

		static Delegate? cb_OnConversionDataFail_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetOnConversionDataFail_Ljava_lang_String_Handler ()
		{
			if (cb_OnConversionDataFail_Ljava_lang_String_ is null)
				cb_OnConversionDataFail_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnConversionDataFail_Ljava_lang_String_);
			return cb_OnConversionDataFail_Ljava_lang_String_;
		}

		static void n_OnConversionDataFail_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Musicnativebindingandroidlib.AppsflyerProxy.IAppsFlyerConversionListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnConversionDataFail (p0);
		}
#pragma warning restore 0169

		IntPtr id_OnConversionDataFail_Ljava_lang_String_;
		public unsafe void OnConversionDataFail (string? p0)
		{
			if (id_OnConversionDataFail_Ljava_lang_String_ == IntPtr.Zero)
				id_OnConversionDataFail_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "OnConversionDataFail", "(Ljava/lang/String;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			JNIEnv.CallVoidMethod (Handle, id_OnConversionDataFail_Ljava_lang_String_, __args);
			JNIEnv.DeleteLocalRef (native_p0);
		}

		static Delegate? cb_OnConversionDataSuccess_Ljava_util_Map_;
#pragma warning disable 0169
		static Delegate GetOnConversionDataSuccess_Ljava_util_Map_Handler ()
		{
			if (cb_OnConversionDataSuccess_Ljava_util_Map_ is null)
				cb_OnConversionDataSuccess_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnConversionDataSuccess_Ljava_util_Map_);
			return cb_OnConversionDataSuccess_Ljava_util_Map_;
		}

		static void n_OnConversionDataSuccess_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Musicnativebindingandroidlib.AppsflyerProxy.IAppsFlyerConversionListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Unlike OnAppOpenAttribution, whose values are strings, this map keeps its values as
			// Java objects.
			global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object>? p0 = global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnConversionDataSuccess (p0);
		}
#pragma warning restore 0169

		IntPtr id_OnConversionDataSuccess_Ljava_util_Map_;
		public unsafe void OnConversionDataSuccess (global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object>? p0)
		{
			if (id_OnConversionDataSuccess_Ljava_util_Map_ == IntPtr.Zero)
				id_OnConversionDataSuccess_Ljava_util_Map_ = JNIEnv.GetMethodID (class_ref, "OnConversionDataSuccess", "(Ljava/util/Map;)V");
			IntPtr native_p0 = global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.ToLocalJniHandle (p0);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			JNIEnv.CallVoidMethod (Handle, id_OnConversionDataSuccess_Ljava_util_Map_, __args);
			JNIEnv.DeleteLocalRef (native_p0);
		}

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/cyrodor/musicnativebindingandroidlib/AppsflyerProxy$IAppsFlyerConversionListener", typeof (IAppsFlyerConversionListenerInvoker));
	}

	/// <summary>
	/// The third Register argument names the invoker type, so a Java listener without a managed
	/// peer is wrapped in IAppsFlyerConversionListenerInvoker.
	/// </summary>
	[global::Android.Runtime.Register ("com/cyrodor/musicnativebindingandroidlib/AppsflyerProxy$IAppsFlyerConversionListener", "", "Com.Cyrodor.Musicnativebindingandroidlib.AppsflyerProxy/IAppsFlyerConversionListenerInvoker")]
	public interface IAppsFlyerConversionListener : IJavaObject {

		/// <summary>
		/// Each method's Register attribute pairs its Java name and signature with a handler getter
		/// on the invoker, given with its assembly.
		/// </summary>
		[global::Android.Runtime.Register ("OnAppOpenAttribution", "(Ljava/util/Map;)V", "GetOnAppOpenAttribution_Ljava_util_Map_Handler:Com.Cyrodor.Musicnativebindingandroidlib.AppsflyerProxy/IAppsFlyerConversionListenerInvoker, MusicNativeBindingAndroid")]
		void OnAppOpenAttribution (global::System.Collections.Generic.IDictionary<string, string>? p0);

		[global::Android.Runtime.Register ("OnAttributionFailure", "(Ljava/lang/String;)V", "GetOnAttributionFailure_Ljava_lang_String_Handler:Com.Cyrodor.Musicnativebindingandroidlib.AppsflyerProxy/IAppsFlyerConversionListenerInvoker, MusicNativeBindingAndroid")]
		void OnAttributionFailure (string? p0);

		[global::Android.Runtime.Register ("OnConversionDataFail", "(Ljava/lang/String;)V", "GetOnConversionDataFail_Ljava_lang_String_Handler:Com.Cyrodor.Musicnativebindingandroidlib.AppsflyerProxy/IAppsFlyerConversionListenerInvoker, MusicNativeBindingAndroid")]
		void OnConversionDataFail (string? p0);

		[global::Android.Runtime.Register ("OnConversionDataSuccess", "(Ljava/util/Map;)V", "GetOnConversionDataSuccess_Ljava_util_Map_Handler:Com.Cyrodor.Musicnativebindingandroidlib.AppsflyerProxy/IAppsFlyerConversionListenerInvoker, MusicNativeBindingAndroid")]
		void OnConversionDataSuccess (global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object>? p0);
	}
}
