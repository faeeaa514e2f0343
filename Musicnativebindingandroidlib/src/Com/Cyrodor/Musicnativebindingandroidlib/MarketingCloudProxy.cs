/*
 * Binds a Java class as a .NET peer and adds managed helpers that turn callback-based calls on
 * MarketingCloudNativeAndroid into Tasks. Initialize and SetContactKey each create a
 * TaskCompletionSource, hand a small Java-visible callback object to the native call and return
 * the task. That task completes only when the callback runs. Java status values are translated
 * into the managed InitializationStatus enum. The remaining static members call Java static
 * methods directly through the shared _members lookup table.
 */
using System;
using System.Text;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Com.Cyrodor.Musicnativebindingandroidlib;
using Java.Interop;
using Org.Json;

namespace Com.Cyrodor.Musicnativebindingandroidlib {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.cyrodor.musicnativebindingandroidlib']/class[@name='MarketingCloudProxy']"
	[global::Android.Runtime.Register ("com/cyrodor/musicnativebindingandroidlib/MarketingCloudProxy", DoNotGenerateAcw=true)]
	public partial class MarketingCloudProxy : global::Java.Lang.Object {
		
		/// <summary>
		/// Shared table that resolves the Java class's members by "name.signature" string.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/cyrodor/musicnativebindingandroidlib/MarketingCloudProxy", typeof (MarketingCloudProxy));

		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Runtime entry point for wrapping an existing Java reference.
		/// </summary>
		protected MarketingCloudProxy (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.cyrodor.musicnativebindingandroidlib']/class[@name='MarketingCloudProxy']/constructor[@name='MarketingCloudProxy' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe MarketingCloudProxy ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Skips creating a Java object when this peer already has one attached.
			if (Handle != global::System.IntPtr.Zero)
				return;
		
			var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}
		
		/// <summary>
		/// Derives from Java.Lang.Object so it can be passed to Java as the callback
		/// implementation. Each instance completes the one task it was given.
		/// </summary>
		private class ContactKeyCompletion : Java.Lang.Object, MarketingCloudNativeAndroid.ICallback
		{
			readonly TaskCompletionSource<bool> _tcs;

			public ContactKeyCompletion (TaskCompletionSource<bool> tcs) => _tcs = tcs;

			public void OnCompleted (Java.Lang.Object p0) {
				// The callback value must be a Java Boolean. Any other type makes this cast throw,
				// and the task then stays incomplete.
				var result = (Java.Lang.Boolean)p0;
				// SetResult may run only once per source, so a second callback on the same object
				// would throw.
				_tcs.SetResult (result.BooleanValue());
			}
		}
		
		private class InitCompletion : Java.Lang.Object, MarketingCloudNativeAndroid.ICallback
		{
			readonly TaskCompletionSource<InitializationStatus> _tcs;

			public InitCompletion (TaskCompletionSource<InitializationStatus> tcs) => _tcs = tcs;

			public void OnCompleted (Java.Lang.Object p0) {
				// Expects a Java InitStatus value, which is mapped to the managed enum before the
				// task completes.
				var result = (MarketingCloudNativeAndroid.InitStatus)p0;
				_tcs.SetResult(GetInitializationStatusFromJava(result));
			}
		}
		
		/// <summary>
		/// Managed mirror of the Java status values. Unusable also serves as the result for any
		/// value that matches none of the checks.
		/// </summary>
		public enum InitializationStatus
		{
			DegradedFunctionality,
			GooglePlayServicesResolvableError,
			MessagingPermissionError,
			SslProviderEnablementError,
			Success,
			Unusable
		}
		
		public static Task<InitializationStatus> Initialize (MarketingCloudInitConfig cfg)
		{
			var tcs = new TaskCompletionSource<InitializationStatus> ();
			
			// Completion arrives only through InitCompletion, and no path here sets an exception
			// or cancels the task. An exception thrown synchronously by this call therefore
			// propagates from Initialize itself.
			MarketingCloudNativeAndroid.Initialize(cfg, new InitCompletion (tcs));
			
			return tcs.Task;
		}
		
		public static Task<bool> SetContactKey (string key)
		{
			var tcs = new TaskCompletionSource<bool>();
			
			// Same pattern: the task completes with the Boolean value the callback delivers.
			MarketingCloudNativeAndroid.SetContactKey(key, new ContactKeyCompletion (tcs));
			
			return tcs.Task;
		}
		
		private static InitializationStatus GetInitializationStatusFromJava (MarketingCloudNativeAndroid.InitStatus status)
		{
			// Checks five Java constants in turn with Equals. For example, Success fails four
			// checks and returns Success at the fifth, while any value that matches none of them
			// yields Unusable.
			if (Com.Cyrodor.Musicnativebindingandroidlib.MarketingCloudNativeAndroid.InitStatus.DegradedFunctionality.Equals (status))
				return InitializationStatus.DegradedFunctionality;
			
			if (Com.Cyrodor.Musicnativebindingandroidlib.MarketingCloudNativeAndroid.InitStatus.GooglePlayServicesResolvableError.Equals (status))
				return InitializationStatus.GooglePlayServicesResolvableError;
			
			if (Com.Cyrodor.Musicnativebindingandroidlib.MarketingCloudNativeAndroid.InitStatus.MessagingPermissionError.Equals (status))
				return InitializationStatus.MessagingPermissionError;
			
			if (Com.Cyrodor.Musicnativebindingandroidlib.MarketingCloudNativeAndroid.InitStatus.SslProviderEnablementError.Equals (status))
				return InitializationStatus.SslProviderEnablementError;
			
			if (Com.Cyrodor.Musicnativebindingandroidlib.MarketingCloudNativeAndroid.InitStatus.Success.Equals (status))
				return InitializationStatus.Success;
			
			return InitializationStatus.Unusable;
		}
		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.musicnativebindingandroidlib']/class[@name='MarketingCloudProxy']/method[@name='GetDeviceId' and count(parameter)=0]"
		public static unsafe string? DeviceId {
			[Register ("GetDeviceId", "()Ljava/lang/String;", "")]
			get {
				const string __id = "GetDeviceId.()Ljava/lang/String;";
				// Calls the static Java method on every read. GetString converts the returned
				// local reference and releases it.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.musicnativebindingandroidlib']/class[@name='MarketingCloudProxy']/method[@name='EnableInAppMessaging' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("EnableInAppMessaging", "(Z)V", "")]
		public static unsafe void EnableInAppMessaging (bool enabled)
		{
			const string __id = "EnableInAppMessaging.(Z)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// Passed to Java as a JNI boolean.
			__args [0] = new JniArgumentValue (enabled);
			_members.StaticMethods.InvokeVoidMethod (__id, __args);
		}
		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.musicnativebindingandroidlib']/class[@name='MarketingCloudProxy']/method[@name='SetStatusBarColor' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("SetStatusBarColor", "(I)V", "")]
		public static unsafe void SetStatusBarColor (int color)
		{
			const string __id = "SetStatusBarColor.(I)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// Passed unchanged as a 32-bit Java int.
			__args [0] = new JniArgumentValue (color);
			_members.StaticMethods.InvokeVoidMethod (__id, __args);
		}
		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.musicnativebindingandroidlib']/class[@name='MarketingCloudProxy']/method[@name='SetTypeface' and count(parameter)=1 and parameter[1][@type='android.graphics.Typeface']]"
		[Register ("SetTypeface", "(Landroid/graphics/Typeface;)V", "")]
		public static unsafe void SetTypeface (global::Android.Graphics.Typeface? typeface)
		{
			const string __id = "SetTypeface.(Landroid/graphics/Typeface;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null typeface is passed as a zero handle, which Java receives as null.
				__args [0] = new JniArgumentValue ((typeface == null) ? IntPtr.Zero : ((global::Java.Lang.Object) typeface).Handle);
				_members.StaticMethods.InvokeVoidMethod (__id, __args);
			} finally {
				// Keeps the managed typeface peer alive so its handle stays valid until the Java
				// call returns.
				global::System.GC.KeepAlive (typeface);
			}
		}
	}
}
