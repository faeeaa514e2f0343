/*
 * Exposes a Java enum of key codes to C# through JNI bindings. Each static property reads the
 * matching static field of the Java class and wraps the returned reference as a managed peer
 * object. `Code`, `CreateFromInteger`, `ValueOf` and `Values` forward to Java methods named by
 * their JNI name-and-signature strings. Every lookup goes through the single `_members`
 * descriptor, which C# static initialization sets before any member can read it.
 */
using System;
using Android.Runtime;
using Java.Lang;
using Java.Interop;

namespace Com.Connectsdk.Service.Capability {
	[global::Android.Runtime.Register ("com/connectsdk/service/capability/KeyControl$KeyCode", DoNotGenerateAcw=true)]
	public sealed class KeyControlKeyCode : global::Java.Lang.Enum {

		[Register ("DASH")]
		public static KeyControlKeyCode Dash {
			// The id string is the field name plus its JNI type descriptor; if either does not
			// match the Java class, the lookup fails at runtime. `TransferLocalRef` hands the
			// local reference to `GetObject`, which takes ownership, so the getter never deletes
			// it itself.
			get { return GetObject<KeyControlKeyCode>(_members.StaticFields.GetObjectValue("DASH.Lcom/connectsdk/service/capability/KeyControl$KeyCode;").Handle, JniHandleOwnership.TransferLocalRef); }
		}
		[Register ("ENTER")]
		public static KeyControlKeyCode Enter
		{
			get { return GetObject<KeyControlKeyCode>(_members.StaticFields.GetObjectValue("ENTER.Lcom/connectsdk/service/capability/KeyControl$KeyCode;").Handle, JniHandleOwnership.TransferLocalRef); }
		}

		/// <summary>
		/// `NUM_0` through `NUM_9`, like `DASH` and `ENTER`, repeat this read-and-wrap pattern;
		/// only the field name before the dot changes, and the type descriptor after it stays the
		/// same.
		/// </summary>
		[Register ("NUM_0")]
		public static KeyControlKeyCode Num0 {
			get { return GetObject<KeyControlKeyCode>(_members.StaticFields.GetObjectValue("NUM_0.Lcom/connectsdk/service/capability/KeyControl$KeyCode;").Handle, JniHandleOwnership.TransferLocalRef); }
		}

		[Register ("NUM_1")]
		public static KeyControlKeyCode Num1 {
			get { return GetObject<KeyControlKeyCode>(_members.StaticFields.GetObjectValue("NUM_1.Lcom/connectsdk/service/capability/KeyControl$KeyCode;").Handle, JniHandleOwnership.TransferLocalRef); }
		}

		[Register ("NUM_2")]
		public static KeyControlKeyCode Num2 {
			get { return GetObject<KeyControlKeyCode>(_members.StaticFields.GetObjectValue("NUM_2.Lcom/connectsdk/service/capability/KeyControl$KeyCode;").Handle, JniHandleOwnership.TransferLocalRef); }
		}

		[Register ("NUM_3")]
		public static KeyControlKeyCode Num3 {
			get { return GetObject<KeyControlKeyCode>(_members.StaticFields.GetObjectValue("NUM_3.Lcom/connectsdk/service/capability/KeyControl$KeyCode;").Handle, JniHandleOwnership.TransferLocalRef); }
		}

		[Register ("NUM_4")]
		public static KeyControlKeyCode Num4 {
			get { return GetObject<KeyControlKeyCode>(_members.StaticFields.GetObjectValue("NUM_4.Lcom/connectsdk/service/capability/KeyControl$KeyCode;").Handle, JniHandleOwnership.TransferLocalRef); }
		}

		[Register ("NUM_5")]
		public static KeyControlKeyCode Num5 {
			get { return GetObject<KeyControlKeyCode>(_members.StaticFields.GetObjectValue("NUM_5.Lcom/connectsdk/service/capability/KeyControl$KeyCode;").Handle, JniHandleOwnership.TransferLocalRef); }
		}

		[Register ("NUM_6")]
		public static KeyControlKeyCode Num6 {
			get { return GetObject<KeyControlKeyCode>(_members.StaticFields.GetObjectValue("NUM_6.Lcom/connectsdk/service/capability/KeyControl$KeyCode;").Handle, JniHandleOwnership.TransferLocalRef); }
		}


		[Register ("NUM_7")]
		public static KeyControlKeyCode Num7 {
			get { return GetObject<KeyControlKeyCode>(_members.StaticFields.GetObjectValue("NUM_7.Lcom/connectsdk/service/capability/KeyControl$KeyCode;").Handle, JniHandleOwnership.TransferLocalRef); }
		}


		[Register ("NUM_8")]
		public static KeyControlKeyCode Num8 {
			get { return GetObject<KeyControlKeyCode>(_members.StaticFields.GetObjectValue("NUM_8.Lcom/connectsdk/service/capability/KeyControl$KeyCode;").Handle, JniHandleOwnership.TransferLocalRef); }
		}


		[Register ("NUM_9")]
		public static KeyControlKeyCode Num9 {
			get { return GetObject<KeyControlKeyCode>(_members.StaticFields.GetObjectValue("NUM_9.Lcom/connectsdk/service/capability/KeyControl$KeyCode;").Handle, JniHandleOwnership.TransferLocalRef); }
		}

		/// <summary>
		/// Raw JNI handle of the Java class, taken from the same peer type that `ThresholdClass`
		/// returns.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override JniPeerMembers JniPeerMembers {
			// Returns the shared descriptor so that base-class calls resolve fields and methods
			// against this Java type.
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// Together with `ThresholdType`, this tells the base class which Java class and
			// managed type this binding stands for.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used when wrapping an existing Java reference, as `GetObject` does in the members above;
		/// `transfer` says whether this wrapper takes ownership of `javaReference`.
		/// </summary>
		internal KeyControlKeyCode (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
		public unsafe int Code {
			[Register ("getCode", "()I", "")]
			get { return _members.InstanceMethods.InvokeAbstractInt32Method ("getCode.()I", this, null); }
		}

		[Register ("createFromInteger", "(I)Lcom/connectsdk/service/capability/KeyControl$KeyCode;", "")]
		public static unsafe KeyControlKeyCode CreateFromInteger (int keyCode)
		{
			const string __id = "createFromInteger.(I)Lcom/connectsdk/service/capability/KeyControl$KeyCode;";
			// A one-element stack buffer holds the single int argument declared by the `(I)`
			// signature.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (keyCode);
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
			// The returned local reference is handed to `GetObject`, which owns it from here.
			return GetObject<KeyControlKeyCode> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		[Register ("valueOf", "(Ljava/lang/String;)Lcom/connectsdk/service/capability/KeyControl$KeyCode;", "")]
		public static unsafe KeyControlKeyCode ValueOf (string name)
		{
			// `JNIEnv.NewString` creates a Java string local reference that must be released after
			// the call.
			var native_name = JNIEnv.NewString (name);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_name);
				JniObjectReference __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/connectsdk/service/capability/KeyControl$KeyCode;", __args);
				return GetObject<KeyControlKeyCode> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Running in `finally` deletes the string reference even when the Java call
				// throws, so repeated calls do not pile up local references.
				JNIEnv.DeleteLocalRef (native_name);
			}
		}

		[Register ("values", "()[Lcom/connectsdk/service/capability/KeyControl$KeyCode;", "")]
		public static unsafe KeyControlKeyCode[] Values ()
		{
			// `JNIEnv.GetArray` turns the Java array into managed wrappers and takes ownership of
			// the array reference; the cast is needed because it returns an untyped array.
			return (KeyControlKeyCode[]) JNIEnv.GetArray (_members.StaticMethods.InvokeObjectMethod ("values.()[Lcom/connectsdk/service/capability/KeyControl$KeyCode;", null).Handle, JniHandleOwnership.TransferLocalRef, typeof (KeyControlKeyCode));
		}
		/// <summary>
		/// Binds the Java class name to this managed type; every field read and method call in this
		/// class resolves through this one instance.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/connectsdk/service/capability/KeyControl$KeyCode", typeof (KeyControlKeyCode));
	}
}
