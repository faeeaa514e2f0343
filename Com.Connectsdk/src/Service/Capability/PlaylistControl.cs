/*
 * Exposes the Java enum PlaylistControl$PlayMode as a sealed managed class. Each of the four
 * static properties reads its Java static field again on every access and wraps the reference it
 * gets back. ValueOf and Values call the enum's Java static methods through the same _members
 * table. Instances are only ever built from Java references, through the internal constructor.
 */
using Android.Runtime;
using System;
using Java.Interop;

namespace Com.Connectsdk.Service.Capability {

	[global::Android.Runtime.RegisterAttribute ("com/connectsdk/service/capability/PlaylistControl$PlayMode", DoNotGenerateAcw=true)]
	public sealed class PlaylistControlPlayMode : global::Java.Lang.Enum {

		/// <summary>
		/// Fetches the Java static field Normal as a local reference, and TransferLocalRef hands
		/// that reference to the returned wrapper.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("Normal")]
		public static global::Com.Connectsdk.Service.Capability.PlaylistControlPlayMode Normal {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.Capability.PlaylistControlPlayMode> (_members.StaticFields.GetObjectValue ("Normal.Lcom/connectsdk/service/capability/PlaylistControl$PlayMode;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.RegisterAttribute ("RepeatAll")]
		public static global::Com.Connectsdk.Service.Capability.PlaylistControlPlayMode RepeatAll {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.Capability.PlaylistControlPlayMode> (_members.StaticFields.GetObjectValue ("RepeatAll.Lcom/connectsdk/service/capability/PlaylistControl$PlayMode;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.RegisterAttribute ("RepeatOne")]
		public static global::Com.Connectsdk.Service.Capability.PlaylistControlPlayMode RepeatOne {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.Capability.PlaylistControlPlayMode> (_members.StaticFields.GetObjectValue ("RepeatOne.Lcom/connectsdk/service/capability/PlaylistControl$PlayMode;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.RegisterAttribute ("Shuffle")]
		public static global::Com.Connectsdk.Service.Capability.PlaylistControlPlayMode Shuffle {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.Capability.PlaylistControlPlayMode> (_members.StaticFields.GetObjectValue ("Shuffle.Lcom/connectsdk/service/capability/PlaylistControl$PlayMode;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
		
		/// <summary>
		/// Same handle that ThresholdClass returns: the Java class of the enum.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Static fields and methods are looked up by "name.signature" keys, such as
		/// "Normal.Lcom/connectsdk/service/capability/PlaylistControl$PlayMode;".
		/// </summary>
		static readonly JniPeerMembers _members =  new XAPeerMembers ("com/connectsdk/service/capability/PlaylistControl$PlayMode", typeof (PlaylistControlPlayMode));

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
		/// Used when wrapping a Java reference; transfer says whether the new peer owns that
		/// reference.
		/// </summary>
		internal PlaylistControlPlayMode (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// The name must match a Java constant name exactly, so ValueOf("Shuffle") returns Shuffle;
		/// the temporary Java string is freed in the finally block even if valueOf throws.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("valueOf", "(Ljava/lang/String;)Lcom/connectsdk/service/capability/PlaylistControl$PlayMode;", "")]
		public static unsafe global::Com.Connectsdk.Service.Capability.PlaylistControlPlayMode ValueOf (string name)
		{
			IntPtr native_name = JNIEnv.NewString (name);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_name);
				JniObjectReference __result = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/connectsdk/service/capability/PlaylistControl$PlayMode;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.Capability.PlaylistControlPlayMode> (__result.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_name);
			}
		}

		/// <summary>
		/// Calls the Java static values() method and copies the returned Java array into a managed
		/// array of this type, taking ownership of the array's local reference.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("values", "()[Lcom/connectsdk/service/capability/PlaylistControl$PlayMode;", "")]
		public static unsafe global::Com.Connectsdk.Service.Capability.PlaylistControlPlayMode[] Values ()
		{
			const string __id = "values.()[Lcom/connectsdk/service/capability/PlaylistControl$PlayMode;";
			try {
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				return (global::Com.Connectsdk.Service.Capability.PlaylistControlPlayMode[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Connectsdk.Service.Capability.PlaylistControlPlayMode));
			} finally {
			}
		}

	}
}
