/*
 * Wraps a Java class as a .NET peer that holds four string fields. The public constructor turns
 * each argument into a JNI string and creates the Java object through the shared _members lookup
 * table. It then attaches the new handle to this peer and frees the temporary references. Each
 * property reads or writes the matching Java field on every access, so nothing is cached on the
 * managed side and all state lives in the Java object.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Cyrodor.Musicnativebindingandroidlib {
	
	
	// Metadata.xml XPath class reference: path="/api/package[@name='com.cyrodor.musicnativebindingandroidlib']/class[@name='InAppMessageButton']"
	[global::Android.Runtime.Register("com/cyrodor/musicnativebindingandroidlib/InAppMessageButton", DoNotGenerateAcw=true)]
	public partial class InAppMessageButton : global::Java.Lang.Object {
		
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.cyrodor.musicnativebindingandroidlib']/class[@name='InAppMessageButton']/constructor[@name='InAppMessageButton' and count(parameter)=4 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.String']]"
		[Register (".ctor", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", "")]
		public unsafe InAppMessageButton (string? id, string? text, string? actionType, string? action)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If a Java instance is already attached to this peer, construction stops here so that
			// no second Java object is created.
			if (Handle != global::System.IntPtr.Zero)
				return;
		
			// Each NewString yields a JNI local reference. All four are released in the finally
			// block, even when construction throws.
			IntPtr native_id = global::Android.Runtime.JNIEnv.NewString (id);
			IntPtr native_text = global::Android.Runtime.JNIEnv.NewString (text);
			IntPtr native_actionType = global::Android.Runtime.JNIEnv.NewString (actionType);
			IntPtr native_action = global::Android.Runtime.JNIEnv.NewString (action);
			try {
				// The argument slots must follow the Java signature order: id, text, actionType,
				// action.
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (native_id);
				__args [1] = new JniArgumentValue (native_text);
				__args [2] = new JniArgumentValue (native_actionType);
				__args [3] = new JniArgumentValue (native_action);
				// Creation takes three steps whose order cannot change. StartCreateInstance
				// allocates the Java object, and SetHandle gives this peer ownership of the
				// returned local reference. FinishCreateInstance then runs the Java constructor
				// with this peer already attached.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", this, __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_id);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_text);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_actionType);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_action);
			}
		}
		
		/// <summary>
		/// One lookup table per class, shared by all instances. Members are found by
		/// "name.signature" strings that must match the Java class exactly.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/cyrodor/musicnativebindingandroidlib/InAppMessageButton", typeof (InAppMessageButton));

		/// <summary>
		/// JNI class handle for the Java type, taken from the shared lookup table.
		/// </summary>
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
			// ThresholdClass and ThresholdType tell the Java.Lang.Object base which Java class and
			// which managed type this binding layer stands for.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used by the runtime to wrap an existing Java reference; transfer says whether this peer
		/// takes ownership of it.
		/// </summary>
		protected InAppMessageButton (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.musicnativebindingandroidlib']/class[@name='InAppMessageButton']/field[@name='Action']"
		[Register ("Action")]
		public string? Action {
			get {
				// The field read returns a local reference. GetString with TransferLocalRef turns
				// it into a managed string and releases that reference, so each read yields a
				// fresh string.
				var __id = _members.InstanceFields.GetObjectValue ("Action.Ljava/lang/String;", this);
				return global::Android.Runtime.JNIEnv.GetString (__id.Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				// After SetValue the Java field holds its own reference, so the temporary local
				// reference can be freed straight away in finally.
				IntPtr native_value = global::Android.Runtime.JNIEnv.NewString (value);
				try {
					_members.InstanceFields.SetValue ("Action.Ljava/lang/String;", this, new JniObjectReference (native_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}
		
		// Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.musicnativebindingandroidlib']/class[@name='InAppMessageButton']/field[@name='ActionType']"
		[Register ("ActionType")]
		public string? ActionType {
			get {
				var __id = _members.InstanceFields.GetObjectValue ("ActionType.Ljava/lang/String;", this);
				return global::Android.Runtime.JNIEnv.GetString (__id.Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = global::Android.Runtime.JNIEnv.NewString (value);
				try {
					_members.InstanceFields.SetValue ("ActionType.Ljava/lang/String;", this, new JniObjectReference (native_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}
		
		// Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.musicnativebindingandroidlib']/class[@name='InAppMessageButton']/field[@name='Id']"
		[Register ("Id")]
		public string? Id {
			get {
				// Same pattern as the other getters: the field is read from the Java object on
				// each access, not from a managed copy.
				var __id = _members.InstanceFields.GetObjectValue ("Id.Ljava/lang/String;", this);
				return global::Android.Runtime.JNIEnv.GetString (__id.Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = global::Android.Runtime.JNIEnv.NewString (value);
				try {
					_members.InstanceFields.SetValue ("Id.Ljava/lang/String;", this, new JniObjectReference (native_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}
		
		// Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.musicnativebindingandroidlib']/class[@name='InAppMessageButton']/field[@name='Text']"
		[Register ("Text")]
		public string? Text {
			get {
				var __id = _members.InstanceFields.GetObjectValue ("Text.Ljava/lang/String;", this);
				return global::Android.Runtime.JNIEnv.GetString (__id.Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = global::Android.Runtime.JNIEnv.NewString (value);
				try {
					_members.InstanceFields.SetValue ("Text.Ljava/lang/String;", this, new JniObjectReference (native_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}
	}
}
