/*
 * Wraps a Java class as a .NET peer describing a message with six string fields and an array of
 * button peers. Construction either creates an empty Java object or one filled from seven
 * arguments. Both paths go through the shared _members lookup table, attach the new handle to this
 * peer and then run the Java constructor. Properties read and write the Java fields on each
 * access, converting strings with JNIEnv and the button array with JavaArray, so the Java object
 * holds all state.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Cyrodor.Musicnativebindingandroidlib {
	
	
	// Metadata.xml XPath class reference: path="/api/package[@name='com.cyrodor.musicnativebindingandroidlib']/class[@name='InAppMessageInfo']"
	[global::Android.Runtime.Register ("com/cyrodor/musicnativebindingandroidlib/InAppMessageInfo", DoNotGenerateAcw=true)]
	public partial class InAppMessageInfo : global::Java.Lang.Object {
		
		/// <summary>
		/// Shared per-class table of Java members, keyed by "name.signature" strings. A mismatch
		/// with the Java class makes the lookup fail at runtime.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/cyrodor/musicnativebindingandroidlib/InAppMessageInfo", typeof (InAppMessageInfo));

		/// <summary>
		/// JNI handle of the Java class, from the shared table.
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
			// The base class uses this value and ThresholdType to know which Java class and
			// managed type this binding layer corresponds to.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Runtime entry point for wrapping an existing Java reference; transfer decides whether
		/// this peer takes ownership of it.
		/// </summary>
		protected InAppMessageInfo (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.cyrodor.musicnativebindingandroidlib']/class[@name='InAppMessageInfo']/constructor[@name='InAppMessageInfo' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe InAppMessageInfo ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Stops when a Java instance is already attached to this peer, so that no second
			// object is created.
			if (Handle != global::System.IntPtr.Zero)
				return;
		
			// The no-argument path passes null for the argument pointer. Otherwise it keeps the
			// same order: allocate, attach the handle, then run the Java constructor.
			var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}
		
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.cyrodor.musicnativebindingandroidlib']/class[@name='InAppMessageInfo']/constructor[@name='InAppMessageInfo' and count(parameter)=7 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.String'] and parameter[5][@type='java.lang.String'] and parameter[6][@type='java.lang.String'] and parameter[7][@type='com.cyrodor.musicnativebindingandroidlib.InAppMessageButton[]']]"
		[Register (".ctor", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;[Lcom/cyrodor/musicnativebindingandroidlib/InAppMessageButton;)V", "")]
		public unsafe InAppMessageInfo (string? activityInstanceId, string? id, string? title, string? message, string? mediaUrl, string? type, global::Com.Cyrodor.Musicnativebindingandroidlib.InAppMessageButton? []? buttons)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Same guard as in the no-argument constructor, placed before any local references are
			// made so that an early return leaks none.
			if (Handle != global::System.IntPtr.Zero)
				return;
		
			// Six string local references and one array local reference are made before the try,
			// and all of them are released in finally.
			IntPtr native_activityInstanceId = global::Android.Runtime.JNIEnv.NewString (activityInstanceId);
			IntPtr native_id = global::Android.Runtime.JNIEnv.NewString (id);
			IntPtr native_title = global::Android.Runtime.JNIEnv.NewString (title);
			IntPtr native_message = global::Android.Runtime.JNIEnv.NewString (message);
			IntPtr native_mediaUrl = global::Android.Runtime.JNIEnv.NewString (mediaUrl);
			IntPtr native_type = global::Android.Runtime.JNIEnv.NewString (type);
			// NewArray builds a Java array of InAppMessageButton from the managed button peers.
			IntPtr native_buttons = global::Android.Runtime.JNIEnv.NewArray (buttons);
			try {
				// Seven slots in the Java signature order, with the button array last.
				JniArgumentValue* __args = stackalloc JniArgumentValue [7];
				__args [0] = new JniArgumentValue (native_activityInstanceId);
				__args [1] = new JniArgumentValue (native_id);
				__args [2] = new JniArgumentValue (native_title);
				__args [3] = new JniArgumentValue (native_message);
				__args [4] = new JniArgumentValue (native_mediaUrl);
				__args [5] = new JniArgumentValue (native_type);
				__args [6] = new JniArgumentValue (native_buttons);
				// StartCreateInstance allocates, SetHandle takes ownership of the returned local
				// reference, and FinishCreateInstance runs the Java constructor. The handle must
				// be set before the finish step, because that step receives this peer.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;[Lcom/cyrodor/musicnativebindingandroidlib/InAppMessageButton;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;[Lcom/cyrodor/musicnativebindingandroidlib/InAppMessageButton;)V", this, __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_activityInstanceId);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_id);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_title);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_message);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_mediaUrl);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_type);
				// Only a non-null managed array is refreshed and has its array reference released
				// here.
				if (buttons != null) {
					// CopyArray copies the Java array's elements back into the caller's managed
					// array, so that array reflects the Java-side contents after the constructor
					// ran.
					global::Android.Runtime.JNIEnv.CopyArray (native_buttons, buttons);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_buttons);
				}
				// Keeps the managed array, and the peers it references, reachable until the Java
				// call has finished with their handles.
				global::System.GC.KeepAlive (buttons);
			}
		}
		
		[Register ("ActivityInstanceId")]
		public string? ActivityInstanceId {
			get {
				// The field read returns a local reference, which GetString converts and releases,
				// so each access makes a new managed string.
				var __id = _members.InstanceFields.GetObjectValue ("ActivityInstanceId.Ljava/lang/String;", this);
				return global::Android.Runtime.JNIEnv.GetString (__id.Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				// The temporary local reference is released in finally; the Java field keeps its
				// own reference.
				IntPtr native_value = global::Android.Runtime.JNIEnv.NewString (value);
				try {
					_members.InstanceFields.SetValue ("ActivityInstanceId.Ljava/lang/String;", this, new JniObjectReference (native_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}
		
		// Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.musicnativebindingandroidlib']/class[@name='InAppMessageInfo']/field[@name='Buttons']"
		[Register ("Buttons")]
		public global::System.Collections.Generic.IList<global::Com.Cyrodor.Musicnativebindingandroidlib.InAppMessageButton>? Buttons {
			get {
				// The field holds a Java array of button objects, and its signature string names
				// that array type.
				var __id = _members.InstanceFields.GetObjectValue ("Buttons.[Lcom/cyrodor/musicnativebindingandroidlib/InAppMessageButton;", this);
				// FromJniHandle wraps the array as a list and takes ownership of the local
				// reference. Each read goes back to the Java field rather than to a stored list.
				return global::Android.Runtime.JavaArray<global::Com.Cyrodor.Musicnativebindingandroidlib.InAppMessageButton>.FromJniHandle (__id.Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				// ToLocalJniHandle builds a Java array local reference from the list. After
				// SetValue the field refers to that array, and the local reference is freed in
				// finally.
				IntPtr native_value = global::Android.Runtime.JavaArray<global::Com.Cyrodor.Musicnativebindingandroidlib.InAppMessageButton>.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("Buttons.[Lcom/cyrodor/musicnativebindingandroidlib/InAppMessageButton;", this, new JniObjectReference (native_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}
		
		// Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.musicnativebindingandroidlib']/class[@name='InAppMessageInfo']/field[@name='Id']"
		[Register ("Id")]
		public string? Id {
			get {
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
		
		// Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.musicnativebindingandroidlib']/class[@name='InAppMessageInfo']/field[@name='MediaUrl']"
		[Register ("MediaUrl")]
		public string? MediaUrl {
			get {
				var __id = _members.InstanceFields.GetObjectValue ("MediaUrl.Ljava/lang/String;", this);
				return global::Android.Runtime.JNIEnv.GetString (__id.Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = global::Android.Runtime.JNIEnv.NewString (value);
				try {
					_members.InstanceFields.SetValue ("MediaUrl.Ljava/lang/String;", this, new JniObjectReference (native_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}
		
		// Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.musicnativebindingandroidlib']/class[@name='InAppMessageInfo']/field[@name='Message']"
		[Register ("Message")]
		public string? Message {
			get {
				var __id = _members.InstanceFields.GetObjectValue ("Message.Ljava/lang/String;", this);
				return global::Android.Runtime.JNIEnv.GetString (__id.Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = global::Android.Runtime.JNIEnv.NewString (value);
				try {
					_members.InstanceFields.SetValue ("Message.Ljava/lang/String;", this, new JniObjectReference (native_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}
		
		// Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.musicnativebindingandroidlib']/class[@name='InAppMessageInfo']/field[@name='Title']"
		[Register ("Title")]
		public string? Title {
			get {
				// Like every string field here, Title is fetched from the Java object on each read
				// and converted by GetString.
				var __id = _members.InstanceFields.GetObjectValue ("Title.Ljava/lang/String;", this);
				return global::Android.Runtime.JNIEnv.GetString (__id.Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = global::Android.Runtime.JNIEnv.NewString (value);
				try {
					_members.InstanceFields.SetValue ("Title.Ljava/lang/String;", this, new JniObjectReference (native_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}
		
		// Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.musicnativebindingandroidlib']/class[@name='InAppMessageInfo']/field[@name='Type']"
		[Register ("Type")]
		public string? Type {
			get {
				var __id = _members.InstanceFields.GetObjectValue ("Type.Ljava/lang/String;", this);
				return global::Android.Runtime.JNIEnv.GetString (__id.Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = global::Android.Runtime.JNIEnv.NewString (value);
				try {
					_members.InstanceFields.SetValue ("Type.Ljava/lang/String;", this, new JniObjectReference (native_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}
	}
}
