/*
 * Gives managed code a view of a Java MediaPlayer$MediaLaunchObject, which holds a launch session,
 * a media control and a playlist control. Each property reads or writes the Java field directly
 * through JNI on every access, so nothing is cached on the managed side, and a get always reflects
 * the field's current value. The public constructors create the Java object in two steps:
 * StartCreateInstance creates it, the returned handle is attached to this peer, and
 * FinishCreateInstance then completes construction. The protected constructor wraps a Java object
 * that already exists.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Com.Connectsdk.Service.Sessions;

namespace Com.Connectsdk.Service.Capability {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.connectsdk.service.capability']/class[@name='MediaPlayer.MediaLaunchObject']"
	[global::Android.Runtime.Register ("com/connectsdk/service/capability/MediaPlayer$MediaLaunchObject", DoNotGenerateAcw=true)]
	public class MediaPlayerMediaLaunchObject : global::Java.Lang.Object {

		/// <summary>
		/// Keyed by the class's JNI name; it supplies the field and constructor access that every
		/// member below goes through.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/connectsdk/service/capability/MediaPlayer$MediaLaunchObject", typeof (MediaPlayerMediaLaunchObject));

		/// <summary>
		/// Hides the inherited member and returns the class handle held by _members; unlike the
		/// invokers, this type owns no separate global class reference.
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
		protected override Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Wraps an existing Java object; transfer states whether this peer takes over the
		/// reference or leaves it with the caller.
		/// </summary>
		protected MediaPlayerMediaLaunchObject (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.connectsdk.service.capability']/class[@name='MediaPlayer.MediaLaunchObject']/field[@name='launchSession']"
		[Register ("launchSession")]
		public LaunchSession? LaunchSession {
			get {
				// Field key format is "name.descriptor"; both parts must match the Java field
				// exactly, or the lookup fails at run time.
				const string __id = "launchSession.Lcom/connectsdk/service/sessions/LaunchSession;";
				// GetObjectValue yields a new local reference, and TransferLocalRef hands it to
				// the returned peer, so repeated reads do not pile up local references; a null
				// field gives a zero handle and a null result.
				var __v = _members.InstanceFields.GetObjectValue (__id, this);
				return global::Java.Lang.Object.GetObject<Com.Connectsdk.Service.Sessions.LaunchSession> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				const string __id = "launchSession.Lcom/connectsdk/service/sessions/LaunchSession;";
				// A temporary local reference to the value's Java object; a null value yields a
				// zero handle, which stores Java null in the field.
				var native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
				} finally {
					// Runs even if SetValue throws, so the temporary reference never leaks; once
					// stored, the field keeps its own reference to the object.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.connectsdk.service.capability']/class[@name='MediaPlayer.MediaLaunchObject']/field[@name='mediaControl']"
		[Register ("mediaControl")]
		public IMediaControl? MediaControl {
			get {
				const string __id = "mediaControl.Lcom/connectsdk/service/capability/MediaControl;";
				// Works the same way as the LaunchSession getter, but under this field's own key.
				var __v = _members.InstanceFields.GetObjectValue (__id, this);
				// Because the field has an interface type, the result can be any peer that
				// implements IMediaControl.
				return global::Java.Lang.Object.GetObject<Com.Connectsdk.Service.Capability.IMediaControl> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				const string __id = "mediaControl.Lcom/connectsdk/service/capability/MediaControl;";
				// A null value clears the field, and the temporary local reference is freed in the
				// finally block.
				var native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.connectsdk.service.capability']/class[@name='MediaPlayer.MediaLaunchObject']/field[@name='playlistControl']"
		[Register ("playlistControl")]
		public IPlaylistControl? PlaylistControl {
			get {
				const string __id = "playlistControl.Lcom/connectsdk/service/capability/PlaylistControl;";
				// The local reference from the read is transferred to the returned peer, which is
				// null when the field is null.
				var __v = _members.InstanceFields.GetObjectValue (__id, this);
				return global::Java.Lang.Object.GetObject<Com.Connectsdk.Service.Capability.IPlaylistControl> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				const string __id = "playlistControl.Lcom/connectsdk/service/capability/PlaylistControl;";
				// Same set pattern: a temporary local reference is stored and then deleted
				// whatever the outcome.
				var native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.connectsdk.service.capability']/class[@name='MediaPlayer.MediaLaunchObject']/constructor[@name='MediaPlayer.MediaLaunchObject' and count(parameter)=2 and parameter[1][@type='com.connectsdk.service.sessions.LaunchSession'] and parameter[2][@type='com.connectsdk.service.capability.MediaControl']]"
		[Register (".ctor", "(Lcom/connectsdk/service/sessions/LaunchSession;Lcom/connectsdk/service/capability/MediaControl;)V", "")]
		public unsafe MediaPlayerMediaLaunchObject (global::Com.Connectsdk.Service.Sessions.LaunchSession? launchSession, global::Com.Connectsdk.Service.Capability.IMediaControl? mediaControl)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero handle means this peer is already bound to a Java object, so constructing
			// a second one is skipped.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// A null managed argument becomes a zero handle, which Java receives as null.
				__args [0] = new JniArgumentValue (launchSession == null ? IntPtr.Zero : ((global::Java.Lang.Object) launchSession).Handle);
				__args [1] = new JniArgumentValue (mediaControl == null ? IntPtr.Zero : ((global::Java.Lang.Object) mediaControl).Handle);
				// Passing this.GetType() rather than the declared type lets a managed subclass
				// create its own matching Java type instead of this base class.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/connectsdk/service/sessions/LaunchSession;Lcom/connectsdk/service/capability/MediaControl;)V", this.GetType (), __args);
				// The handle is attached between the two steps, so the peer is already bound when
				// FinishCreateInstance completes the Java construction.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lcom/connectsdk/service/sessions/LaunchSession;Lcom/connectsdk/service/capability/MediaControl;)V", this, __args);
			} finally {
				// Keeps the argument wrappers reachable until the JNI calls return, so their
				// handles stay valid while Java is reading them.
				global::System.GC.KeepAlive (launchSession);
				global::System.GC.KeepAlive (mediaControl);
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.connectsdk.service.capability']/class[@name='MediaPlayer.MediaLaunchObject']/constructor[@name='MediaPlayer.MediaLaunchObject' and count(parameter)=3 and parameter[1][@type='com.connectsdk.service.sessions.LaunchSession'] and parameter[2][@type='com.connectsdk.service.capability.MediaControl'] and parameter[3][@type='com.connectsdk.service.capability.PlaylistControl']]"
		[Register (".ctor", "(Lcom/connectsdk/service/sessions/LaunchSession;Lcom/connectsdk/service/capability/MediaControl;Lcom/connectsdk/service/capability/PlaylistControl;)V", "")]
		public unsafe MediaPlayerMediaLaunchObject (global::Com.Connectsdk.Service.Sessions.LaunchSession? launchSession, global::Com.Connectsdk.Service.Capability.IMediaControl? mediaControl, global::Com.Connectsdk.Service.Capability.IPlaylistControl? playlistControl)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Same check as the two-argument form: an already bound peer gets no new Java object.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// Three slots, in the order of the Java signature: session, media control, then
				// playlist control.
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (launchSession == null ? IntPtr.Zero : ((global::Java.Lang.Object) launchSession).Handle);
				__args [1] = new JniArgumentValue (mediaControl == null ? IntPtr.Zero : ((global::Java.Lang.Object) mediaControl).Handle);
				// A missing playlist control is passed to Java as null, just like the other two
				// arguments.
				__args [2] = new JniArgumentValue (playlistControl == null ? IntPtr.Zero : ((global::Java.Lang.Object) playlistControl).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/connectsdk/service/sessions/LaunchSession;Lcom/connectsdk/service/capability/MediaControl;Lcom/connectsdk/service/capability/PlaylistControl;)V", this.GetType (), __args);
				// Here too the handle is bound before construction is finished.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lcom/connectsdk/service/sessions/LaunchSession;Lcom/connectsdk/service/capability/MediaControl;Lcom/connectsdk/service/capability/PlaylistControl;)V", this, __args);
			} finally {
				// All three arguments are kept alive until the constructor calls have returned.
				global::System.GC.KeepAlive (launchSession);
				global::System.GC.KeepAlive (mediaControl);
				global::System.GC.KeepAlive (playlistControl);
			}
		}

	}
}
