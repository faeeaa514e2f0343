/*
 * Mirrors the Java play state enum in managed code. Each named constant is a static property that
 * reads the matching static field from the Java class on every access. The remaining static
 * methods call the Java class's own static methods: two converters, valueOf and values. Any string
 * argument is turned into a temporary Java string that is freed afterwards. Instances are only
 * wrapped from existing Java references, since the only constructor takes a handle.
 */
using System;
using System.ComponentModel;
using Android.Runtime;
using Java.Interop;

namespace Com.Connectsdk.Service.Capability {
	[Register ("com/connectsdk/service/capability/MediaControl$PlayStateStatus", DoNotGenerateAcw=true)]
	public sealed class MediaControlPlayStateStatus : Java.Lang.Enum {

		/// <summary>
		/// Reads the Buffering static field on each access and adopts the returned local reference
		/// (TransferLocalRef). The other constants below follow the same pattern with their own
		/// field names.
		/// </summary>
		[Register ("Buffering")]
		public static global::Com.Connectsdk.Service.Capability.MediaControlPlayStateStatus Buffering {
			get {
				return Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.Capability.MediaControlPlayStateStatus> (_members.StaticFields.GetObjectValue ("Buffering.Lcom/connectsdk/service/capability/MediaControl$PlayStateStatus;").Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		[Register ("Finished")]
		public static global::Com.Connectsdk.Service.Capability.MediaControlPlayStateStatus Finished {
			get {
				return Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.Capability.MediaControlPlayStateStatus> (_members.StaticFields.GetObjectValue ("Finished.Lcom/connectsdk/service/capability/MediaControl$PlayStateStatus;").Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		[Register ("Idle")]
		public static global::Com.Connectsdk.Service.Capability.MediaControlPlayStateStatus Idle {
			get {
				return Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.Capability.MediaControlPlayStateStatus> (_members.StaticFields.GetObjectValue ("Idle.Lcom/connectsdk/service/capability/MediaControl$PlayStateStatus;").Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		[Register ("Paused")]
		public static global::Com.Connectsdk.Service.Capability.MediaControlPlayStateStatus Paused {
			get {
				return Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.Capability.MediaControlPlayStateStatus> (_members.StaticFields.GetObjectValue ("Paused.Lcom/connectsdk/service/capability/MediaControl$PlayStateStatus;").Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		[Register ("Playing")]
		public static global::Com.Connectsdk.Service.Capability.MediaControlPlayStateStatus Playing {
			get {
				return Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.Capability.MediaControlPlayStateStatus> (_members.StaticFields.GetObjectValue ("Playing.Lcom/connectsdk/service/capability/MediaControl$PlayStateStatus;").Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		[Register ("Unknown")]
		public static global::Com.Connectsdk.Service.Capability.MediaControlPlayStateStatus Unknown {
			get {
				return Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.Capability.MediaControlPlayStateStatus> (_members.StaticFields.GetObjectValue ("Unknown.Lcom/connectsdk/service/capability/MediaControl$PlayStateStatus;").Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		/// <summary>
		/// Handle of the Java enum class taken from _members; it hides the inherited class_ref.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Here the threshold class is the enum class itself, taken from _members.
		/// </summary>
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
		/// Only wraps an existing Java constant; ownership of javaReference follows transfer.
		/// </summary>
		internal MediaControlPlayStateStatus (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/connectsdk/service/capability/MediaControl$PlayStateStatus", typeof (MediaControlPlayStateStatus));

		///<java-name>
		///  convertPlayerStateToPlayStateStatus
		/// </java-name>
		[Register ("convertPlayerStateToPlayStateStatus", "(I)Lcom/connectsdk/service/capability/MediaControl$PlayStateStatus;", "")]
		public static unsafe global::Com.Connectsdk.Service.Capability.MediaControlPlayStateStatus? ConvertPlayerStateToPlayStateStatus (int playerState)
		{
			// The int is passed through unchanged as the single argument. The Java method decides
			// the mapping and may return null, which comes back as null.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (playerState);
			var __rm = _members.StaticMethods.InvokeObjectMethod ("convertPlayerStateToPlayStateStatus.(I)Lcom/connectsdk/service/capability/MediaControl$PlayStateStatus;", __args);
			return Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.Capability.MediaControlPlayStateStatus> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		///<java-name>
		///  convertTransportStateToPlayStateStatus
		/// </java-name>
		[Register ("convertTransportStateToPlayStateStatus", "(Ljava/lang/String;)Lcom/connectsdk/service/capability/MediaControl$PlayStateStatus;", "")]
		public static unsafe global::Com.Connectsdk.Service.Capability.MediaControlPlayStateStatus? ConvertTransportStateToPlayStateStatus (string? transportState)
		{
			// Converts the string to a Java string local reference for the call; the finally block
			// deletes it whether the call returns or throws.
			IntPtr native_transportState = JNIEnv.NewString (transportState);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_transportState);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("convertTransportStateToPlayStateStatus.(Ljava/lang/String;)Lcom/connectsdk/service/capability/MediaControl$PlayStateStatus;", __args);
				// TransferLocalRef hands the returned reference to the wrapper, so it must not be
				// deleted here as well.
				return Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.Capability.MediaControlPlayStateStatus> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_transportState);
			}
		}

		///<java-name>
		///  valueOf
		/// </java-name>
		[Register ("valueOf", "(Ljava/lang/String;)Lcom/connectsdk/service/capability/MediaControl$PlayStateStatus;", "")]
		public static unsafe global::Com.Connectsdk.Service.Capability.MediaControlPlayStateStatus? ValueOf (string? name)
		{
			// Java's valueOf throws IllegalArgumentException for a name that matches no constant
			// and NullPointerException for null, and that exception reaches the caller.
			IntPtr native_name = JNIEnv.NewString (name);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_name);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/connectsdk/service/capability/MediaControl$PlayStateStatus;", __args);
				return Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.Capability.MediaControlPlayStateStatus> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_name);
			}
		}

		///<java-name>
		///  values
		/// </java-name>
		[Register ("values", "()[Lcom/connectsdk/service/capability/MediaControl$PlayStateStatus;", "")]
		public static unsafe global::Com.Connectsdk.Service.Capability.MediaControlPlayStateStatus[] Values ()
		{
			// values() takes no arguments, so a null argument pointer is passed.
			const string __id = "values.()[Lcom/connectsdk/service/capability/MediaControl$PlayStateStatus;";
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
			// GetArray copies the returned Java array into a new managed array of wrappers and
			// takes ownership of the local reference. Java's values() lists the constants in
			// declaration order.
			return (global::Com.Connectsdk.Service.Capability.MediaControlPlayStateStatus[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Connectsdk.Service.Capability.MediaControlPlayStateStatus));
		}

	}
}
