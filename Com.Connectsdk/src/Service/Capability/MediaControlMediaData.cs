/*
 * Exposes a Java media data object to managed code. Position, duration and media info are read and
 * written directly on the Java object's fields through JNI, so no value is cached on the managed
 * side. A new object can be built from managed code with the three-argument constructor, which
 * creates the Java instance and attaches it to this wrapper.
 */
using System;
using System.ComponentModel;
using Android.Runtime;
using Java.Interop;

namespace Com.Connectsdk.Service.Capability {
	[Register ("com/connectsdk/service/capability/MediaControl$MediaData", DoNotGenerateAcw=true)]
	public class MediaControlMediaData : Java.Lang.Object {
		/// <summary>
		/// Each get reads the Java field afresh as a java.lang.Long and takes ownership of the
		/// returned local reference; a null field comes back as null.
		/// </summary>
		[Register ("duration")]
		public Java.Lang.Long Duration {
			get {
				return Java.Lang.Object.GetObject<Java.Lang.Long> (_members.InstanceFields.GetObjectValue ("duration.Ljava/lang/Long;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			// The value becomes a local reference for SetValue and is deleted in the finally
			// block, so it is freed even if the write throws. Assigning null clears the Java
			// field.
			set {
				var __v = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("duration.Ljava/lang/Long;", this, new JniObjectReference (__v));
				} finally {
					JNIEnv.DeleteLocalRef (__v);
				}
			}
		}

		/// <summary>
		/// Same field access as Duration, on the MediaInfo-typed field.
		/// </summary>
		[Register ("mediaInfo")]
		public Com.Connectsdk.Core.MediaInfo MediaInfo {
			get {
				return Java.Lang.Object.GetObject<Com.Connectsdk.Core.MediaInfo> (_members.InstanceFields.GetObjectValue ("mediaInfo.Lcom/connectsdk/core/MediaInfo;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				var __v = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("mediaInfo.Lcom/connectsdk/core/MediaInfo;", this, new JniObjectReference (__v));
				} finally {
					JNIEnv.DeleteLocalRef (__v);
				}
			}
		}

		[Register ("position")]
		public Java.Lang.Long Position {
			get {
				return Java.Lang.Object.GetObject<Java.Lang.Long> (_members.InstanceFields.GetObjectValue ("position.Ljava/lang/Long;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				var __v = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("position.Ljava/lang/Long;", this, new JniObjectReference (__v));
				} finally {
					JNIEnv.DeleteLocalRef (__v);
				}
			}
		}

		/// <summary>
		/// Handle of the Java class; it hides the inherited member of the same name.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		public override JniPeerMembers JniPeerMembers {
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
		/// Wraps an existing Java object; ownership of javaReference follows transfer.
		/// </summary>
		protected MediaControlMediaData (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/connectsdk/service/capability/MediaControl$MediaData", typeof (MediaControlMediaData));
		/// <summary>
		/// Position and duration are passed as primitive longs, even though the fields read back as
		/// java.lang.Long objects.
		/// </summary>
		[Register (".ctor", "(JJLcom/connectsdk/core/MediaInfo;)V", "")]
		public unsafe MediaControlMediaData (long position, long duration, global::Com.Connectsdk.Core.MediaInfo mediaInfo) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero Handle means a Java peer was already attached during base construction,
			// so no second Java object is made.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (position);
				__args [1] = new JniArgumentValue (duration);
				__args [2] = new JniArgumentValue ((mediaInfo == null) ? IntPtr.Zero : ((global::Java.Lang.Object) mediaInfo).Handle);
				// Passing the runtime type lets a derived managed type get its own Java class.
				// SetHandle sits between the start and finish calls so that the wrapper owns the
				// new local reference before creation completes.
				var __r = _members.InstanceMethods.StartCreateInstance ("(JJLcom/connectsdk/core/MediaInfo;)V", ((object) this).GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(JJLcom/connectsdk/core/MediaInfo;)V", this, __args);
			} finally {
				// Keeps the mediaInfo wrapper, and with it its handle, from being collected while
				// the JNI calls still use the raw handle.
				global::System.GC.KeepAlive (mediaInfo);
			}
		}


	}
}
