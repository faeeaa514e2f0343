/*
 * Mirrors a Java configuration object field by field: each property reads or writes the matching
 * public Java instance field through JNI and keeps no managed copy, so every get and set crosses
 * into the Java runtime and sees the current Java value. All access goes through the shared static
 * _members cache, keyed by strings of the form "FieldName.JniSignature". Callers build an instance
 * with the no-argument constructor, set its properties, and pass it to
 * MarketingCloudNativeAndroid.Initialize, which hands this object's handle to Java. Strings and
 * object references are turned into JNI local references on each set and released right after the
 * store.
 */
using System;
using System.ComponentModel;
using System.Text;
using Android.Runtime;
using Java.Interop;

namespace Com.Cyrodor.Musicnativebindingandroidlib {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.cyrodor.musicnativebindingandroidlib']/class[@name='MarketingCloudInitConfig']"
	[global::Android.Runtime.Register ("com/cyrodor/musicnativebindingandroidlib/MarketingCloudInitConfig", DoNotGenerateAcw=true)]
	public class MarketingCloudInitConfig : global::Java.Lang.Object {
		// Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.musicnativebindingandroidlib']/class[@name='MarketingCloudInitConfig']/field[@name='AccessToken']"
		[Register ("AccessToken")]
		public string AccessToken {
			get {
				// Reads the field as a JNI local reference and copies it into a managed string;
				// TransferLocalRef lets GetString delete that local reference after copying, and a
				// null Java field comes back as null.
				return global::Android.Runtime.JNIEnv.GetString (_members.InstanceFields.GetObjectValue ("AccessToken.Ljava/lang/String;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				// NewString copies the managed string into a new java.lang.String and returns a
				// local reference; a null value gives a zero handle, which stores null in the
				// field.
				IntPtr native_value = global::Android.Runtime.JNIEnv.NewString (value);
				try {
					// The key names both the field and its JNI type signature; both must match the
					// Java declaration, or the field lookup fails at run time.
					_members.InstanceFields.SetValue ("AccessToken.Ljava/lang/String;", this, new JniObjectReference (native_value));
				} finally {
					// The field now holds its own reference to the string, so the local reference
					// is released here. Doing it in finally means it runs even if SetValue throws;
					// skipped deletes would pile up in the thread's limited local reference table.
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.musicnativebindingandroidlib']/class[@name='MarketingCloudInitConfig']/field[@name='AnalyticsEnabled']"
		[Register ("AnalyticsEnabled")]
		public bool AnalyticsEnabled {
			get {
				// Primitive fields use the JNI signature Z for boolean and are copied by value, so
				// no references are created or freed.
				return _members.InstanceFields.GetBooleanValue ("AnalyticsEnabled.Z", this);
			}
			set {
				_members.InstanceFields.SetValue ("AnalyticsEnabled.Z", this, value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.musicnativebindingandroidlib']/class[@name='MarketingCloudInitConfig']/field[@name='ApplicationId']"
		[Register ("ApplicationId")]
		public string ApplicationId {
			get {
				return global::Android.Runtime.JNIEnv.GetString (_members.InstanceFields.GetObjectValue ("ApplicationId.Ljava/lang/String;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = global::Android.Runtime.JNIEnv.NewString (value);
				try {
					_members.InstanceFields.SetValue ("ApplicationId.Ljava/lang/String;", this, new JniObjectReference (native_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.musicnativebindingandroidlib']/class[@name='MarketingCloudInitConfig']/field[@name='Context']"
		[Register ("Context")]
		public global::Android.Content.Context Context {
			get {
				// GetObject turns the local reference into a managed Context peer and takes over
				// that reference; where a peer is already bound to the same Java object, that peer
				// can be returned.
				return global::Java.Lang.Object.GetObject<global::Android.Content.Context> (_members.InstanceFields.GetObjectValue ("Context.Landroid/content/Context;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				// ToLocalJniHandle makes a fresh local reference to the value's Java object
				// instead of handing over the peer's own handle, so deleting it afterwards leaves
				// the value usable; null gives a zero handle.
				IntPtr native_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("Context.Landroid/content/Context;", this, new JniObjectReference (native_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.musicnativebindingandroidlib']/class[@name='MarketingCloudInitConfig']/field[@name='GeofencingEnabled']"
		[Register ("GeofencingEnabled")]
		public bool GeofencingEnabled {
			get {
				return _members.InstanceFields.GetBooleanValue ("GeofencingEnabled.Z", this);
			}
			set {
				_members.InstanceFields.SetValue ("GeofencingEnabled.Z", this, value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.musicnativebindingandroidlib']/class[@name='MarketingCloudInitConfig']/field[@name='InAppMessagingListener']"
		[Register ("InAppMessagingListener")]
		public global::Com.Cyrodor.Musicnativebindingandroidlib.IInAppMessagingListener InAppMessagingListener {
			get {
				// Returns the managed IInAppMessagingListener for the stored Java object, or null
				// when the field holds null.
				return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Musicnativebindingandroidlib.IInAppMessagingListener> (_members.InstanceFields.GetObjectValue ("InAppMessagingListener.Lcom/cyrodor/musicnativebindingandroidlib/IInAppMessagingListener;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				// A null listener gives a zero handle, which clears the Java field.
				IntPtr native_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("InAppMessagingListener.Lcom/cyrodor/musicnativebindingandroidlib/IInAppMessagingListener;", this, new JniObjectReference (native_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.musicnativebindingandroidlib']/class[@name='MarketingCloudInitConfig']/field[@name='InboxEnabled']"
		[Register ("InboxEnabled")]
		public bool InboxEnabled {
			get {
				return _members.InstanceFields.GetBooleanValue ("InboxEnabled.Z", this);
			}
			set {
				_members.InstanceFields.SetValue ("InboxEnabled.Z", this, value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.musicnativebindingandroidlib']/class[@name='MarketingCloudInitConfig']/field[@name='MainActivityClass']"
		[Register ("MainActivityClass")]
		public global::Java.Lang.Class MainActivityClass {
			get {
				// Holds a java.lang.Class, so callers pass a Java class object, not a System.Type.
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Class> (_members.InstanceFields.GetObjectValue ("MainActivityClass.Ljava/lang/Class;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("MainActivityClass.Ljava/lang/Class;", this, new JniObjectReference (native_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.musicnativebindingandroidlib']/class[@name='MarketingCloudInitConfig']/field[@name='MarketingCloudServerUrl']"
		[Register ("MarketingCloudServerUrl")]
		public string MarketingCloudServerUrl {
			get {
				return global::Android.Runtime.JNIEnv.GetString (_members.InstanceFields.GetObjectValue ("MarketingCloudServerUrl.Ljava/lang/String;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = global::Android.Runtime.JNIEnv.NewString (value);
				try {
					_members.InstanceFields.SetValue ("MarketingCloudServerUrl.Ljava/lang/String;", this, new JniObjectReference (native_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.musicnativebindingandroidlib']/class[@name='MarketingCloudInitConfig']/field[@name='Mid']"
		[Register ("Mid")]
		public string Mid {
			get {
				return global::Android.Runtime.JNIEnv.GetString (_members.InstanceFields.GetObjectValue ("Mid.Ljava/lang/String;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = global::Android.Runtime.JNIEnv.NewString (value);
				try {
					_members.InstanceFields.SetValue ("Mid.Ljava/lang/String;", this, new JniObjectReference (native_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.musicnativebindingandroidlib']/class[@name='MarketingCloudInitConfig']/field[@name='NotificationChannelId']"
		[Register ("NotificationChannelId")]
		public string NotificationChannelId {
			get {
				return global::Android.Runtime.JNIEnv.GetString (_members.InstanceFields.GetObjectValue ("NotificationChannelId.Ljava/lang/String;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = global::Android.Runtime.JNIEnv.NewString (value);
				try {
					_members.InstanceFields.SetValue ("NotificationChannelId.Ljava/lang/String;", this, new JniObjectReference (native_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.musicnativebindingandroidlib']/class[@name='MarketingCloudInitConfig']/field[@name='NotificationIcon']"
		[Register ("NotificationIcon")]
		public int NotificationIcon {
			get {
				// Stored as a JNI int (signature I); the value goes across unchanged and is not
				// checked on this side.
				return _members.InstanceFields.GetInt32Value ("NotificationIcon.I", this);
			}
			set {
				_members.InstanceFields.SetValue ("NotificationIcon.I", this, value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.musicnativebindingandroidlib']/class[@name='MarketingCloudInitConfig']/field[@name='OpenDirectKey']"
		[Register ("OpenDirectKey")]
		public string OpenDirectKey {
			get {
				return global::Android.Runtime.JNIEnv.GetString (_members.InstanceFields.GetObjectValue ("OpenDirectKey.Ljava/lang/String;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = global::Android.Runtime.JNIEnv.NewString (value);
				try {
					_members.InstanceFields.SetValue ("OpenDirectKey.Ljava/lang/String;", this, new JniObjectReference (native_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.musicnativebindingandroidlib']/class[@name='MarketingCloudInitConfig']/field[@name='PiAnalyticsEnabled']"
		[Register ("PiAnalyticsEnabled")]
		public bool PiAnalyticsEnabled {
			get {
				return _members.InstanceFields.GetBooleanValue ("PiAnalyticsEnabled.Z", this);
			}
			set {
				_members.InstanceFields.SetValue ("PiAnalyticsEnabled.Z", this, value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.musicnativebindingandroidlib']/class[@name='MarketingCloudInitConfig']/field[@name='ProximityEnabled']"
		[Register ("ProximityEnabled")]
		public bool ProximityEnabled {
			get {
				return _members.InstanceFields.GetBooleanValue ("ProximityEnabled.Z", this);
			}
			set {
				_members.InstanceFields.SetValue ("ProximityEnabled.Z", this, value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.musicnativebindingandroidlib']/class[@name='MarketingCloudInitConfig']/field[@name='SenderId']"
		[Register ("SenderId")]
		public string SenderId {
			get {
				return global::Android.Runtime.JNIEnv.GetString (_members.InstanceFields.GetObjectValue ("SenderId.Ljava/lang/String;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = global::Android.Runtime.JNIEnv.NewString (value);
				try {
					_members.InstanceFields.SetValue ("SenderId.Ljava/lang/String;", this, new JniObjectReference (native_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// JNI handle of this Java class, read from the shared member cache each time.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Per-type JNI metadata shared by every instance. It resolves the Java class from its
		/// slash-separated name and caches field and method IDs under their "name.signature" keys,
		/// so each lookup runs only on first use.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "IDE0051:Remove unused private members", Justification = "Field initializer method to ensure _members is initialized")]
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/cyrodor/musicnativebindingandroidlib/MarketingCloudInitConfig", typeof (MarketingCloudInitConfig));

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Gives the base Java.Lang.Object access to this type's member cache.
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			// ThresholdClass and ThresholdType tell the base class which Java class and managed
			// type this binding covers. The base class compares them with an instance's runtime
			// type to tell this binding apart from a managed subclass.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Binds to an existing Java instance. The runtime uses it when a Java reference of this
		/// type must appear as a managed object; transfer says whether this peer takes ownership of
		/// the reference.
		/// </summary>
		protected MarketingCloudInitConfig (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.cyrodor.musicnativebindingandroidlib']/class[@name='MarketingCloudInitConfig']/constructor[@name='MarketingCloudInitConfig' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe MarketingCloudInitConfig ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base call starts with no handle. If one is already set, the Java object was
			// created first and this peer is being bound to it, so no second Java instance is
			// built.
			if (Handle != IntPtr.Zero)
				return;

			const string __id = "()V";
			
			// Passing GetType() instead of this class lets a managed subclass be created as its
			// own registered Java type; "()V" selects the no-argument Java constructor.
			var __o = _members.InstanceMethods.StartCreateInstance (__id, GetType (), null);
			// SetHandle takes ownership of the new local reference and keeps a lasting reference
			// in its place, binding this managed object to the Java instance.
			SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
			// Finishes construction after the handle is bound, so the Java object and this peer
			// are linked before the constructor returns.
			_members.InstanceMethods.FinishCreateInstance (__id, this, null);
		}
	}
}
