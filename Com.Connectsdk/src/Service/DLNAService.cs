/*
 * Exposes the Java class com.connectsdk.service.DLNAService to managed code and lets managed
 * subclasses override its Java methods. Calls go in two directions. Managed calls such as Play or
 * GetVolume turn their arguments into JNI values and invoke the Java method through the shared
 * _members table. Java calls reach overrides through the static n_ methods, which rebuild managed
 * objects from the raw handles and call the virtual member. Each n_ method is located through a
 * lazily cached cb_ delegate. Media, playlist, volume and subscription calls report results
 * through listener objects rather than return values.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Com.Connectsdk.Service {

// Metadata.xml XPath class reference: path="/api/package[@name='com.connectsdk.service']/class[@name='DLNAService']"
[global::Android.Runtime.Register ("com/connectsdk/service/DLNAService", DoNotGenerateAcw=true)]
public class DLNAService : global::Com.Connectsdk.Service.DeviceService, global::Com.Connectsdk.Service.Capability.IMediaControl, global::Com.Connectsdk.Service.Capability.ICapabilityMethods, global::Com.Connectsdk.Service.Capability.IMediaPlayer, global::Com.Connectsdk.Service.Capability.IPlaylistControl, global::Com.Connectsdk.Service.Capability.IVolumeControl {

	/// <summary>
	/// Per-class JNI lookup table keyed by the Java class name "com/connectsdk/service/DLNAService"
	/// and bound to this managed type. Every method, constructor and static call below resolves its
	/// Java method ID through this table by an "name.signature" string. The table is shared by all
	/// instances, so nothing here needs per-object setup before a call.
	/// </summary>
	static readonly JniPeerMembers _members = new XAPeerMembers ("com/connectsdk/service/DLNAService", typeof (DLNAService));

	/// <summary>
	/// Raw JNI handle of the Java class object, taken from the shared peer table. The `new`
	/// modifier hides the base class's member of the same name, so code typed as DLNAService sees
	/// this class rather than DeviceService's class.
	/// </summary>
	internal static new IntPtr class_ref {
		get {
			return _members.JniPeerType.PeerReference.Handle;
		}
	}

	/// <summary>
	/// Hands the runtime this class's own member table instead of the base class's. Without this
	/// override, a call made through a base-class path could resolve method IDs against
	/// DeviceService rather than DLNAService.
	/// </summary>
	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
	public override global::Java.Interop.JniPeerMembers JniPeerMembers {
		get { return _members; }
	}

	/// <summary>
	/// Java class the runtime compares against when it decides whether a call should dispatch
	/// virtually or target this class's implementation directly. It returns the same handle as
	/// class_ref.
	/// </summary>
	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
	protected override IntPtr ThresholdClass {
		get { return _members.JniPeerType.PeerReference.Handle; }
	}

	/// <summary>
	/// Managed counterpart of ThresholdClass. When an object's runtime type differs from this type,
	/// the object is a managed subclass, and calls made from here are routed so they do not bounce
	/// back into the subclass override.
	/// </summary>
	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
	protected override global::System.Type ThresholdType {
		get { return _members.ManagedPeerType; }
	}

	/// <summary>
	/// Used by the runtime to wrap a Java object that already exists; no new Java instance is
	/// created. The transfer value says whether this wrapper takes over the given reference or only
	/// copies it.
	/// </summary>
	protected DLNAService (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
	{
	}


	// Metadata.xml XPath constructor reference: path="/api/package[@name='com.connectsdk.service']/class[@name='DLNAService']/constructor[@name='DLNAService' and count(parameter)=2 and parameter[1][@type='com.connectsdk.service.config.ServiceDescription'] and parameter[2][@type='com.connectsdk.service.config.ServiceConfig']]"
	[Register (".ctor", "(Lcom/connectsdk/service/config/ServiceDescription;Lcom/connectsdk/service/config/ServiceConfig;)V", "")]
	public unsafe DLNAService (global::Com.Connectsdk.Service.Config.ServiceDescription serviceDescription, global::Com.Connectsdk.Service.Config.ServiceConfig serviceConfig) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
	{
		// A non-zero handle here means the Java object already exists, for instance when Java
		// itself constructed a managed subclass and the runtime is attaching the peer. Creating
		// another Java instance would orphan that one, so the constructor stops early.
		if (Handle != IntPtr.Zero)
			return;

		try {
			// One JNI slot for each parameter in the signature. The count, order and types must
			// match "(ServiceDescription;ServiceConfig;)V" exactly, or JNI reads the wrong values.
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			// A null managed argument becomes IntPtr.Zero, which JNI passes to Java as null. The
			// cast to Java.Lang.Object is what exposes the Handle property.
			__args [0] = new JniArgumentValue ((serviceDescription == null) ? IntPtr.Zero : ((global::Java.Lang.Object) serviceDescription).Handle);
			__args [1] = new JniArgumentValue ((serviceConfig == null) ? IntPtr.Zero : ((global::Java.Lang.Object) serviceConfig).Handle);
			// Allocates the Java object for this.GetType(). For a managed subclass that is the
			// subclass's Java peer class rather than DLNAService, which lets Java-side virtual
			// calls reach managed overrides. The constructor itself runs in FinishCreateInstance.
			var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/connectsdk/service/config/ServiceDescription;Lcom/connectsdk/service/config/ServiceConfig;)V", this.GetType (), __args);
			// Binds the new Java object to this wrapper before the Java constructor runs.
			// TransferLocalRef takes over the local reference returned by StartCreateInstance, so
			// no separate delete is needed. Any callback made from inside the Java constructor can
			// then find this managed instance.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			// Runs the matching Java constructor with the same argument array. It must follow
			// SetHandle: if the order were reversed, the constructor would run on an object that
			// has no managed peer.
			_members.InstanceMethods.FinishCreateInstance ("(Lcom/connectsdk/service/config/ServiceDescription;Lcom/connectsdk/service/config/ServiceConfig;)V", this, __args);
		} finally {
			// Keeps both argument wrappers reachable until the JNI call has returned. Otherwise
			// the collector could finalize a wrapper, and release its Java reference, while the
			// raw handle copied into __args is still in use.
			global::System.GC.KeepAlive (serviceDescription);
			global::System.GC.KeepAlive (serviceConfig);
		}
	}

	// Metadata.xml XPath constructor reference: path="/api/package[@name='com.connectsdk.service']/class[@name='DLNAService']/constructor[@name='DLNAService' and count(parameter)=4 and parameter[1][@type='com.connectsdk.service.config.ServiceDescription'] and parameter[2][@type='com.connectsdk.service.config.ServiceConfig'] and parameter[3][@type='android.content.Context'] and parameter[4][@type='com.connectsdk.service.upnp.DLNAHttpServer']]"
	[Register (".ctor", "(Lcom/connectsdk/service/config/ServiceDescription;Lcom/connectsdk/service/config/ServiceConfig;Landroid/content/Context;Lcom/connectsdk/service/upnp/DLNAHttpServer;)V", "")]
	public unsafe DLNAService (global::Com.Connectsdk.Service.Config.ServiceDescription serviceDescription, global::Com.Connectsdk.Service.Config.ServiceConfig serviceConfig, global::Android.Content.Context context, global::Com.Connectsdk.Service.Upnp.DLNAHttpServer dlnaServer) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
	{
		// Same early return as the two-argument constructor. The four-argument form differs only
		// in also passing an Android Context and a DLNAHttpServer.
		if (Handle != IntPtr.Zero)
			return;

		try {
			// Four slots, in signature order: description, config, context, server.
			JniArgumentValue* __args = stackalloc JniArgumentValue [4];
			__args [0] = new JniArgumentValue ((serviceDescription == null) ? IntPtr.Zero : ((global::Java.Lang.Object) serviceDescription).Handle);
			__args [1] = new JniArgumentValue ((serviceConfig == null) ? IntPtr.Zero : ((global::Java.Lang.Object) serviceConfig).Handle);
			// The Context and the server follow the same null-to-zero rule as the other arguments,
			// so any of the four may be null as far as this wrapper is concerned. Whether Java
			// accepts a null there is up to the Java constructor.
			__args [2] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
			__args [3] = new JniArgumentValue ((dlnaServer == null) ? IntPtr.Zero : ((global::Java.Lang.Object) dlnaServer).Handle);
			// Uses the four-argument signature string. Passing the two-argument string here would
			// select the other Java constructor while __args still held four values.
			var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/connectsdk/service/config/ServiceDescription;Lcom/connectsdk/service/config/ServiceConfig;Landroid/content/Context;Lcom/connectsdk/service/upnp/DLNAHttpServer;)V", this.GetType (), __args);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("(Lcom/connectsdk/service/config/ServiceDescription;Lcom/connectsdk/service/config/ServiceConfig;Landroid/content/Context;Lcom/connectsdk/service/upnp/DLNAHttpServer;)V", this, __args);
		} finally {
			// All four wrappers stay alive until both JNI steps are done, including on the
			// exception path, which is why these calls sit in the finally block.
			global::System.GC.KeepAlive (serviceDescription);
			global::System.GC.KeepAlive (serviceConfig);
			global::System.GC.KeepAlive (context);
			global::System.GC.KeepAlive (dlnaServer);
		}
	}

	/// <summary>
	/// Caches the delegate that Java uses to reach n_GetMediaControl. It stays null until the first
	/// managed subclass that overrides MediaControl is registered with the runtime.
	/// </summary>
	static Delegate cb_getMediaControl;
#pragma warning disable 0169
	/// <summary>
	/// Named by the third argument of the Register attribute on MediaControl's getter. The runtime
	/// looks this method up by that name when a subclass overrides the property. It creates the
	/// delegate once and reuses it afterwards.
	/// </summary>
	static Delegate GetGetMediaControlHandler ()
	{
		// JNINativeWrapper.CreateDelegate wraps n_GetMediaControl so that a managed exception is
		// handled by the runtime instead of unwinding through native JNI frames.
		if (cb_getMediaControl == null)
			cb_getMediaControl = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetMediaControl);
		return cb_getMediaControl;
	}

	/// <summary>
	/// Entry point Java uses when it calls getMediaControl() on an object whose managed class
	/// overrides MediaControl. It receives the JNI environment and the Java `this`, and returns a
	/// JNI reference.
	/// </summary>
	static IntPtr n_GetMediaControl (IntPtr jnienv, IntPtr native__this)
	{
		// Finds or creates the managed peer for the Java `this`. DoNotTransfer leaves the JNI
		// local reference owned by the caller, which is correct because Java frees it when the
		// native frame returns.
		global::Com.Connectsdk.Service.DLNAService __this = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.DLNAService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		// The managed result is turned into a new JNI local reference for Java to consume. A null
		// property value goes back as a zero handle.
		return JNIEnv.ToLocalJniHandle (__this.MediaControl);
	}
#pragma warning restore 0169

	/// <summary>
	/// Returns the MediaControl capability object by calling Java getMediaControl(). Only the Java
	/// implementation decides whether that is this same object or a different one.
	/// </summary>
	public virtual unsafe global::Com.Connectsdk.Service.Capability.IMediaControl MediaControl {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.connectsdk.service']/class[@name='DLNAService']/method[@name='getMediaControl' and count(parameter)=0]"
		[Register ("getMediaControl", "()Lcom/connectsdk/service/capability/MediaControl;", "GetGetMediaControlHandler")]
		get {
			// The "name.signature" key for the member table. The signature "()L...MediaControl;"
			// means no arguments and an object result; JNI needs the exact form to locate the
			// method.
			const string __id = "getMediaControl.()Lcom/connectsdk/service/capability/MediaControl;";
			// null means no arguments are passed. The call dispatches virtually for a plain
			// DLNAService. For a managed subclass it calls DLNAService's Java method directly, so
			// an override that calls base does not loop back into itself.
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			// TransferLocalRef makes the wrapper take over the returned local reference, so it is
			// not leaked. A null Java result comes back as a null managed value.
			return global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.Capability.IMediaControl> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	/// <summary>
	/// Delegate cache for the Java-to-managed path of MediaControlCapabilityLevel. It is filled on
	/// first request and reused afterwards.
	/// </summary>
	static Delegate cb_getMediaControlCapabilityLevel;
#pragma warning disable 0169
	/// <summary>
	/// Looked up by name from the Register attribute on MediaControlCapabilityLevel. The Func type
	/// lists the JNIEnv pointer, the Java `this` and the returned object handle.
	/// </summary>
	static Delegate GetGetMediaControlCapabilityLevelHandler ()
	{
		// Checks for null and then assigns without a lock. Two threads could each create a
		// delegate, but both wrap the same static method, so either one works.
		if (cb_getMediaControlCapabilityLevel == null)
			cb_getMediaControlCapabilityLevel = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetMediaControlCapabilityLevel);
		return cb_getMediaControlCapabilityLevel;
	}

	/// <summary>
	/// Lets Java obtain the capability level from a managed override. The level is a Java object,
	/// so it travels as a handle rather than as a number.
	/// </summary>
	static IntPtr n_GetMediaControlCapabilityLevel (IntPtr jnienv, IntPtr native__this)
	{
		// Recovers the managed instance whose override should answer. DoNotTransfer leaves the
		// local reference with Java.
		global::Com.Connectsdk.Service.DLNAService __this = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.DLNAService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		// A new local reference is created for the returned level object. Java releases it after
		// the native call returns.
		return JNIEnv.ToLocalJniHandle (__this.MediaControlCapabilityLevel);
	}
#pragma warning restore 0169

	/// <summary>
	/// Priority level for media control, read from Java getMediaControlCapabilityLevel().
	/// CapabilityMethodsCapabilityPriorityLevel is a Java object type, so two reads may return the
	/// same Java instance wrapped by the same peer.
	/// </summary>
	public virtual unsafe global::Com.Connectsdk.Service.Capability.CapabilityMethodsCapabilityPriorityLevel MediaControlCapabilityLevel {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.connectsdk.service']/class[@name='DLNAService']/method[@name='getMediaControlCapabilityLevel' and count(parameter)=0]"
		[Register ("getMediaControlCapabilityLevel", "()Lcom/connectsdk/service/capability/CapabilityMethods$CapabilityPriorityLevel;", "GetGetMediaControlCapabilityLevelHandler")]
		get {
			// The '$' in "CapabilityMethods$CapabilityPriorityLevel" is JNI notation for a nested
			// Java type. Writing '.' instead would fail the method lookup.
			const string __id = "getMediaControlCapabilityLevel.()Lcom/connectsdk/service/capability/CapabilityMethods$CapabilityPriorityLevel;";
			// There are no arguments, so nothing needs freeing or keeping alive and no try/finally
			// is required.
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			// The returned reference is taken over by the wrapper via TransferLocalRef.
			return global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.Capability.CapabilityMethodsCapabilityPriorityLevel> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	/// <summary>
	/// Delegate cache for the managed override path of MediaPlayer.
	/// </summary>
	static Delegate cb_getMediaPlayer;
#pragma warning disable 0169
	/// <summary>
	/// Returned to the runtime when it binds Java getMediaPlayer() to a managed override.
	/// CreateDelegate runs at most once per successful null check.
	/// </summary>
	static Delegate GetGetMediaPlayerHandler ()
	{
		if (cb_getMediaPlayer == null)
			cb_getMediaPlayer = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetMediaPlayer);
		return cb_getMediaPlayer;
	}

	/// <summary>
	/// Java-to-managed bridge for the MediaPlayer property. The return value is a JNI local
	/// reference that Java owns after the call.
	/// </summary>
	static IntPtr n_GetMediaPlayer (IntPtr jnienv, IntPtr native__this)
	{
		// Locates the managed subclass instance. Its override of MediaPlayer is what runs next.
		global::Com.Connectsdk.Service.DLNAService __this = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.DLNAService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		// Turns the managed IMediaPlayer back into a Java reference. A managed implementation that
		// is not a Java object would need its own Java peer for this to work.
		return JNIEnv.ToLocalJniHandle (__this.MediaPlayer);
	}
#pragma warning restore 0169

	/// <summary>
	/// MediaPlayer capability object, obtained from Java getMediaPlayer() with no arguments.
	/// </summary>
	public virtual unsafe global::Com.Connectsdk.Service.Capability.IMediaPlayer MediaPlayer {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.connectsdk.service']/class[@name='DLNAService']/method[@name='getMediaPlayer' and count(parameter)=0]"
		[Register ("getMediaPlayer", "()Lcom/connectsdk/service/capability/MediaPlayer;", "GetGetMediaPlayerHandler")]
		get {
			// Key for the lookup: name getMediaPlayer, no parameters, returning
			// com.connectsdk.service.capability.MediaPlayer.
			const string __id = "getMediaPlayer.()Lcom/connectsdk/service/capability/MediaPlayer;";
			// Virtual or direct dispatch is chosen inside InvokeVirtualObjectMethod according to
			// this object's runtime type.
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			// The resulting wrapper is typed as the IMediaPlayer interface. The runtime picks a
			// managed wrapper for whatever Java class is returned.
			return global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.Capability.IMediaPlayer> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	/// <summary>
	/// Delegate cache for the MediaPlayerCapabilityLevel override path.
	/// </summary>
	static Delegate cb_getMediaPlayerCapabilityLevel;
#pragma warning disable 0169
	/// <summary>
	/// Handler the runtime calls by name while registering overrides of
	/// getMediaPlayerCapabilityLevel.
	/// </summary>
	static Delegate GetGetMediaPlayerCapabilityLevelHandler ()
	{
		if (cb_getMediaPlayerCapabilityLevel == null)
			cb_getMediaPlayerCapabilityLevel = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetMediaPlayerCapabilityLevel);
		return cb_getMediaPlayerCapabilityLevel;
	}

	/// <summary>
	/// Called from Java when a managed subclass supplies its own media player capability level.
	/// </summary>
	static IntPtr n_GetMediaPlayerCapabilityLevel (IntPtr jnienv, IntPtr native__this)
	{
		global::Com.Connectsdk.Service.DLNAService __this = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.DLNAService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		// The override's result is returned to Java as a new local reference.
		return JNIEnv.ToLocalJniHandle (__this.MediaPlayerCapabilityLevel);
	}
#pragma warning restore 0169

	/// <summary>
	/// Priority level for media playback, read from Java getMediaPlayerCapabilityLevel().
	/// </summary>
	public virtual unsafe global::Com.Connectsdk.Service.Capability.CapabilityMethodsCapabilityPriorityLevel MediaPlayerCapabilityLevel {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.connectsdk.service']/class[@name='DLNAService']/method[@name='getMediaPlayerCapabilityLevel' and count(parameter)=0]"
		[Register ("getMediaPlayerCapabilityLevel", "()Lcom/connectsdk/service/capability/CapabilityMethods$CapabilityPriorityLevel;", "GetGetMediaPlayerCapabilityLevelHandler")]
		get {
			// Signature: no arguments, result of the nested type
			// CapabilityMethods$CapabilityPriorityLevel.
			const string __id = "getMediaPlayerCapabilityLevel.()Lcom/connectsdk/service/capability/CapabilityMethods$CapabilityPriorityLevel;";
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			// Returns a wrapper for the level object and takes over the returned local reference.
			return global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.Capability.CapabilityMethodsCapabilityPriorityLevel> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	/// <summary>
	/// Delegate cache for the PlaylistControl override path.
	/// </summary>
	static Delegate cb_getPlaylistControl;
#pragma warning disable 0169
	/// <summary>
	/// Supplies the Java-to-managed delegate for getPlaylistControl when a subclass overrides
	/// PlaylistControl.
	/// </summary>
	static Delegate GetGetPlaylistControlHandler ()
	{
		if (cb_getPlaylistControl == null)
			cb_getPlaylistControl = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetPlaylistControl);
		return cb_getPlaylistControl;
	}

	/// <summary>
	/// Java calls this when it reads getPlaylistControl() on a managed subclass instance.
	/// </summary>
	static IntPtr n_GetPlaylistControl (IntPtr jnienv, IntPtr native__this)
	{
		global::Com.Connectsdk.Service.DLNAService __this = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.DLNAService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		// The managed IPlaylistControl result is converted to a JNI local reference for Java.
		return JNIEnv.ToLocalJniHandle (__this.PlaylistControl);
	}
#pragma warning restore 0169

	/// <summary>
	/// Playlist capability object returned by Java getPlaylistControl().
	/// </summary>
	public virtual unsafe global::Com.Connectsdk.Service.Capability.IPlaylistControl PlaylistControl {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.connectsdk.service']/class[@name='DLNAService']/method[@name='getPlaylistControl' and count(parameter)=0]"
		[Register ("getPlaylistControl", "()Lcom/connectsdk/service/capability/PlaylistControl;", "GetGetPlaylistControlHandler")]
		get {
			// Lookup key: getPlaylistControl, no parameters, returning
			// com.connectsdk.service.capability.PlaylistControl.
			const string __id = "getPlaylistControl.()Lcom/connectsdk/service/capability/PlaylistControl;";
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			// Takes over the returned reference; null maps to null.
			return global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.Capability.IPlaylistControl> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	/// <summary>
	/// Delegate cache for the PlaylistControlCapabilityLevel override path.
	/// </summary>
	static Delegate cb_getPlaylistControlCapabilityLevel;
#pragma warning disable 0169
	/// <summary>
	/// Named in the Register attribute of PlaylistControlCapabilityLevel, and returns the cached
	/// delegate.
	/// </summary>
	static Delegate GetGetPlaylistControlCapabilityLevelHandler ()
	{
		if (cb_getPlaylistControlCapabilityLevel == null)
			cb_getPlaylistControlCapabilityLevel = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetPlaylistControlCapabilityLevel);
		return cb_getPlaylistControlCapabilityLevel;
	}

	/// <summary>
	/// Bridge that lets Java read a playlist capability level from a managed override.
	/// </summary>
	static IntPtr n_GetPlaylistControlCapabilityLevel (IntPtr jnienv, IntPtr native__this)
	{
		global::Com.Connectsdk.Service.DLNAService __this = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.DLNAService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		// Passes the level object back to Java as a new local reference.
		return JNIEnv.ToLocalJniHandle (__this.PlaylistControlCapabilityLevel);
	}
#pragma warning restore 0169

	/// <summary>
	/// Priority level for playlist control, read from Java getPlaylistControlCapabilityLevel().
	/// </summary>
	public virtual unsafe global::Com.Connectsdk.Service.Capability.CapabilityMethodsCapabilityPriorityLevel PlaylistControlCapabilityLevel {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.connectsdk.service']/class[@name='DLNAService']/method[@name='getPlaylistControlCapabilityLevel' and count(parameter)=0]"
		[Register ("getPlaylistControlCapabilityLevel", "()Lcom/connectsdk/service/capability/CapabilityMethods$CapabilityPriorityLevel;", "GetGetPlaylistControlCapabilityLevelHandler")]
		get {
			// Same return type as the other capability-level getters; only the Java method name
			// differs.
			const string __id = "getPlaylistControlCapabilityLevel.()Lcom/connectsdk/service/capability/CapabilityMethods$CapabilityPriorityLevel;";
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			// Wraps the level object and takes over its local reference.
			return global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.Capability.CapabilityMethodsCapabilityPriorityLevel> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	/// <summary>
	/// Delegate cache for the VolumeControl override path.
	/// </summary>
	static Delegate cb_getVolumeControl;
#pragma warning disable 0169
	/// <summary>
	/// Supplies the delegate for Java getVolumeControl() when a managed subclass overrides
	/// VolumeControl.
	/// </summary>
	static Delegate GetGetVolumeControlHandler ()
	{
		if (cb_getVolumeControl == null)
			cb_getVolumeControl = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetVolumeControl);
		return cb_getVolumeControl;
	}

	/// <summary>
	/// Java-to-managed call for the VolumeControl property.
	/// </summary>
	static IntPtr n_GetVolumeControl (IntPtr jnienv, IntPtr native__this)
	{
		global::Com.Connectsdk.Service.DLNAService __this = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.DLNAService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		// The managed IVolumeControl is handed back to Java as a fresh local reference.
		return JNIEnv.ToLocalJniHandle (__this.VolumeControl);
	}
#pragma warning restore 0169

	/// <summary>
	/// Volume capability object returned by Java getVolumeControl().
	/// </summary>
	public virtual unsafe global::Com.Connectsdk.Service.Capability.IVolumeControl VolumeControl {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.connectsdk.service']/class[@name='DLNAService']/method[@name='getVolumeControl' and count(parameter)=0]"
		[Register ("getVolumeControl", "()Lcom/connectsdk/service/capability/VolumeControl;", "GetGetVolumeControlHandler")]
		get {
			// Lookup key: getVolumeControl, no parameters, returning
			// com.connectsdk.service.capability.VolumeControl.
			const string __id = "getVolumeControl.()Lcom/connectsdk/service/capability/VolumeControl;";
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			// The wrapper takes over the returned reference through TransferLocalRef.
			return global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.Capability.IVolumeControl> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	/// <summary>
	/// Delegate cache for the VolumeControlCapabilityLevel override path.
	/// </summary>
	static Delegate cb_getVolumeControlCapabilityLevel;
#pragma warning disable 0169
	/// <summary>
	/// Named in the Register attribute of VolumeControlCapabilityLevel; creates the delegate the
	/// first time.
	/// </summary>
	static Delegate GetGetVolumeControlCapabilityLevelHandler ()
	{
		if (cb_getVolumeControlCapabilityLevel == null)
			cb_getVolumeControlCapabilityLevel = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetVolumeControlCapabilityLevel);
		return cb_getVolumeControlCapabilityLevel;
	}

	/// <summary>
	/// Lets Java read a volume capability level supplied by a managed override.
	/// </summary>
	static IntPtr n_GetVolumeControlCapabilityLevel (IntPtr jnienv, IntPtr native__this)
	{
		global::Com.Connectsdk.Service.DLNAService __this = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.DLNAService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		// Returns the level object to Java as a new local reference.
		return JNIEnv.ToLocalJniHandle (__this.VolumeControlCapabilityLevel);
	}
#pragma warning restore 0169

	/// <summary>
	/// Priority level for volume control, read from Java getVolumeControlCapabilityLevel().
	/// </summary>
	public virtual unsafe global::Com.Connectsdk.Service.Capability.CapabilityMethodsCapabilityPriorityLevel VolumeControlCapabilityLevel {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.connectsdk.service']/class[@name='DLNAService']/method[@name='getVolumeControlCapabilityLevel' and count(parameter)=0]"
		[Register ("getVolumeControlCapabilityLevel", "()Lcom/connectsdk/service/capability/CapabilityMethods$CapabilityPriorityLevel;", "GetGetVolumeControlCapabilityLevelHandler")]
		get {
			// Fourth capability-level getter, with the same signature shape as the others.
			const string __id = "getVolumeControlCapabilityLevel.()Lcom/connectsdk/service/capability/CapabilityMethods$CapabilityPriorityLevel;";
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			// Wraps and takes over the returned level reference.
			return global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.Capability.CapabilityMethodsCapabilityPriorityLevel> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	/// <summary>
	/// Delegate cache for the Java-to-managed closeMedia path. The long field name encodes the two
	/// parameter types, which keeps the name distinct if overloads are added.
	/// </summary>
	static Delegate cb_closeMedia_Lcom_connectsdk_service_sessions_LaunchSession_Lcom_connectsdk_service_capability_listeners_ResponseListener_;
#pragma warning disable 0169
	/// <summary>
	/// Looked up by this exact name from CloseMedia's Register attribute. Renaming either this
	/// method or that string breaks override registration.
	/// </summary>
	static Delegate GetCloseMedia_Lcom_connectsdk_service_sessions_LaunchSession_Lcom_connectsdk_service_capability_listeners_ResponseListener_Handler ()
	{
		// Action rather than Func because closeMedia returns void. The four IntPtrs are env, this,
		// session and listener.
		if (cb_closeMedia_Lcom_connectsdk_service_sessions_LaunchSession_Lcom_connectsdk_service_capability_listeners_ResponseListener_ == null)
			cb_closeMedia_Lcom_connectsdk_service_sessions_LaunchSession_Lcom_connectsdk_service_capability_listeners_ResponseListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_CloseMedia_Lcom_connectsdk_service_sessions_LaunchSession_Lcom_connectsdk_service_capability_listeners_ResponseListener_);
		return cb_closeMedia_Lcom_connectsdk_service_sessions_LaunchSession_Lcom_connectsdk_service_capability_listeners_ResponseListener_;
	}

	/// <summary>
	/// Runs when Java calls closeMedia on a managed subclass instance. Both object arguments arrive
	/// as raw handles that Java still owns.
	/// </summary>
	static void n_CloseMedia_Lcom_connectsdk_service_sessions_LaunchSession_Lcom_connectsdk_service_capability_listeners_ResponseListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_launchSession, IntPtr native_listener)
	{
		// Recovers the managed subclass instance that will receive the call.
		global::Com.Connectsdk.Service.DLNAService __this = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.DLNAService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		// Wraps the launch session without taking over its reference. If Java passed null,
		// launchSession is null.
		global::Com.Connectsdk.Service.Sessions.LaunchSession launchSession = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.Sessions.LaunchSession> (native_launchSession, JniHandleOwnership.DoNotTransfer);
		// Wraps the listener as the managed IResponseListener interface. The override reports
		// success or failure through this object.
		global::Com.Connectsdk.Service.Capability.Listeners.IResponseListener listener = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.Capability.Listeners.IResponseListener> (native_listener, JniHandleOwnership.DoNotTransfer);
		// Virtual call, so the subclass's CloseMedia override runs. If that override calls
		// base.CloseMedia, the call reaches DLNAService's Java code directly rather than looping
		// back here.
		__this.CloseMedia (launchSession, listener);
	}
#pragma warning restore 0169

	// Metadata.xml XPath method reference: path="/api/package[@name='com.connectsdk.service']/class[@name='DLNAService']/method[@name='closeMedia' and count(parameter)=2 and parameter[1][@type='com.connectsdk.service.sessions.LaunchSession'] and parameter[2][@type='com.connectsdk.service.capability.listeners.ResponseListener']]"
	[Register ("closeMedia", "(Lcom/connectsdk/service/sessions/LaunchSession;Lcom/connectsdk/service/capability/listeners/ResponseListener;)V", "GetCloseMedia_Lcom_connectsdk_service_sessions_LaunchSession_Lcom_connectsdk_service_capability_listeners_ResponseListener_Handler")]
	public virtual unsafe void CloseMedia (global::Com.Connectsdk.Service.Sessions.LaunchSession launchSession, global::Com.Connectsdk.Service.Capability.Listeners.IResponseListener listener)
	{
		// The signature "(LaunchSession;ResponseListener;)V" takes two object arguments and
		// returns void. The result arrives through the listener rather than a return value.
		const string __id = "closeMedia.(Lcom/connectsdk/service/sessions/LaunchSession;Lcom/connectsdk/service/capability/listeners/ResponseListener;)V";
		// The finally block below must run even if the JNI call throws, so that the argument
		// wrappers stay reachable for the whole call.
		try {
			// Two slots: session first, listener second, in signature order.
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			// Null becomes a zero handle. The Java closeMedia decides what a null session means.
			__args [0] = new JniArgumentValue ((launchSession == null) ? IntPtr.Zero : ((global::Java.Lang.Object) launchSession).Handle);
			// The listener is passed by its existing Java handle; no new reference is created, so
			// there is nothing to delete afterwards.
			__args [1] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
			// Blocks only for the duration of the Java method itself. Any reply to the listener
			// can arrive later and on a different thread, depending on the Java implementation.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		} finally {
			// Both wrappers stay alive until Java has received the handles; without this, the
			// collector could release them mid-call.
			global::System.GC.KeepAlive (launchSession);
			global::System.GC.KeepAlive (listener);
		}
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.connectsdk.service']/class[@name='DLNAService']/method[@name='discoveryFilter' and count(parameter)=0]"
	[Register ("discoveryFilter", "()Lcom/connectsdk/discovery/DiscoveryFilter;", "")]
	public new static unsafe global::Com.Connectsdk.Discovery.DiscoveryFilter DiscoveryFilter ()
	{
		// Static method, so this string is resolved against StaticMethods and not the instance
		// table. Its empty connector in the Register attribute means subclasses cannot override it
		// from Java. The `new` modifier hides a DeviceService static member with the same name.
		const string __id = "discoveryFilter.()Lcom/connectsdk/discovery/DiscoveryFilter;";
		// No instance and no arguments. The filter returned describes how discovery should
		// recognise DLNA services, as defined by the Java method.
		var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
		// Wraps the returned DiscoveryFilter and takes over its local reference.
		return global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Discovery.DiscoveryFilter> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
	}

	/// <summary>
	/// Delegate cache for the managed override path of DisplayImage(MediaInfo, LaunchListener).
	/// </summary>
	static Delegate cb_displayImage_Lcom_connectsdk_core_MediaInfo_Lcom_connectsdk_service_capability_MediaPlayer_LaunchListener_;
#pragma warning disable 0169
	/// <summary>
	/// Handler for the MediaInfo overload of displayImage. The string-based overload below has its
	/// own handler and cache because JNI treats the two as separate methods.
	/// </summary>
	static Delegate GetDisplayImage_Lcom_connectsdk_core_MediaInfo_Lcom_connectsdk_service_capability_MediaPlayer_LaunchListener_Handler ()
	{
		if (cb_displayImage_Lcom_connectsdk_core_MediaInfo_Lcom_connectsdk_service_capability_MediaPlayer_LaunchListener_ == null)
			cb_displayImage_Lcom_connectsdk_core_MediaInfo_Lcom_connectsdk_service_capability_MediaPlayer_LaunchListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_DisplayImage_Lcom_connectsdk_core_MediaInfo_Lcom_connectsdk_service_capability_MediaPlayer_LaunchListener_);
		return cb_displayImage_Lcom_connectsdk_core_MediaInfo_Lcom_connectsdk_service_capability_MediaPlayer_LaunchListener_;
	}

	/// <summary>
	/// Called from Java when a managed subclass overrides DisplayImage(MediaInfo, listener).
	/// </summary>
	static void n_DisplayImage_Lcom_connectsdk_core_MediaInfo_Lcom_connectsdk_service_capability_MediaPlayer_LaunchListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_mediaInfo, IntPtr native_listener)
	{
		global::Com.Connectsdk.Service.DLNAService __this = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.DLNAService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		// Wraps the MediaInfo handle without taking it over. It may be null if Java passed null.
		global::Com.Connectsdk.Core.MediaInfo mediaInfo = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Core.MediaInfo> (native_mediaInfo, JniHandleOwnership.DoNotTransfer);
		// Wraps the launch listener that the override uses to report the outcome.
		global::Com.Connectsdk.Service.Capability.IMediaPlayerLaunchListener listener = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.Capability.IMediaPlayerLaunchListener> (native_listener, JniHandleOwnership.DoNotTransfer);
		// Resolves to the MediaInfo overload by argument types.
		__this.DisplayImage (mediaInfo, listener);
	}
#pragma warning restore 0169

	// Metadata.xml XPath method reference: path="/api/package[@name='com.connectsdk.service']/class[@name='DLNAService']/method[@name='displayImage' and count(parameter)=2 and parameter[1][@type='com.connectsdk.core.MediaInfo'] and parameter[2][@type='com.connectsdk.service.capability.MediaPlayer.LaunchListener']]"
	[Register ("displayImage", "(Lcom/connectsdk/core/MediaInfo;Lcom/connectsdk/service/capability/MediaPlayer$LaunchListener;)V", "GetDisplayImage_Lcom_connectsdk_core_MediaInfo_Lcom_connectsdk_service_capability_MediaPlayer_LaunchListener_Handler")]
	public virtual unsafe void DisplayImage (global::Com.Connectsdk.Core.MediaInfo mediaInfo, global::Com.Connectsdk.Service.Capability.IMediaPlayerLaunchListener listener)
	{
		// "MediaPlayer$LaunchListener" is the nested LaunchListener type inside MediaPlayer; JNI
		// requires '$' for nested types.
		const string __id = "displayImage.(Lcom/connectsdk/core/MediaInfo;Lcom/connectsdk/service/capability/MediaPlayer$LaunchListener;)V";
		try {
			// Two slots: the media description and then the listener.
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue ((mediaInfo == null) ? IntPtr.Zero : ((global::Java.Lang.Object) mediaInfo).Handle);
			__args [1] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
			// Virtual void call. Completion is reported only through the listener.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		} finally {
			// Keeps the MediaInfo and listener wrappers alive past the JNI call.
			global::System.GC.KeepAlive (mediaInfo);
			global::System.GC.KeepAlive (listener);
		}
	}

	/// <summary>
	/// Delegate cache for the five-string overload of displayImage.
	/// </summary>
	static Delegate cb_displayImage_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Lcom_connectsdk_service_capability_MediaPlayer_LaunchListener_;
#pragma warning disable 0169
	/// <summary>
	/// The handler name encodes five String parameters and a LaunchListener, matching the Register
	/// attribute on the string overload.
	/// </summary>
	static Delegate GetDisplayImage_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Lcom_connectsdk_service_capability_MediaPlayer_LaunchListener_Handler ()
	{
		// The Action type has eight IntPtrs: env, this, five strings and the listener.
		if (cb_displayImage_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Lcom_connectsdk_service_capability_MediaPlayer_LaunchListener_ == null)
			cb_displayImage_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Lcom_connectsdk_service_capability_MediaPlayer_LaunchListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_DisplayImage_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Lcom_connectsdk_service_capability_MediaPlayer_LaunchListener_);
		return cb_displayImage_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Lcom_connectsdk_service_capability_MediaPlayer_LaunchListener_;
	}

	/// <summary>
	/// Java-to-managed path for DisplayImage(url, mimeType, title, description, iconSrc, listener).
	/// </summary>
	static void n_DisplayImage_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Lcom_connectsdk_service_capability_MediaPlayer_LaunchListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_url, IntPtr native_mimeType, IntPtr native_title, IntPtr native_description, IntPtr native_iconSrc, IntPtr native_listener)
	{
		global::Com.Connectsdk.Service.DLNAService __this = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.DLNAService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		// Copies the Java string into a managed string without freeing Java's reference. The same
		// step repeats for each of the five text arguments.
		string url = JNIEnv.GetString (native_url, JniHandleOwnership.DoNotTransfer);
		string mimeType = JNIEnv.GetString (native_mimeType, JniHandleOwnership.DoNotTransfer);
		string title = JNIEnv.GetString (native_title, JniHandleOwnership.DoNotTransfer);
		string description = JNIEnv.GetString (native_description, JniHandleOwnership.DoNotTransfer);
		string iconSrc = JNIEnv.GetString (native_iconSrc, JniHandleOwnership.DoNotTransfer);
		// The listener is the only non-string object argument in this overload.
		global::Com.Connectsdk.Service.Capability.IMediaPlayerLaunchListener listener = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.Capability.IMediaPlayerLaunchListener> (native_listener, JniHandleOwnership.DoNotTransfer);
		// Arguments go to the managed override in the same order Java supplied them.
		__this.DisplayImage (url, mimeType, title, description, iconSrc, listener);
	}
#pragma warning restore 0169

	// Metadata.xml XPath method reference: path="/api/package[@name='com.connectsdk.service']/class[@name='DLNAService']/method[@name='displayImage' and count(parameter)=6 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.String'] and parameter[5][@type='java.lang.String'] and parameter[6][@type='com.connectsdk.service.capability.MediaPlayer.LaunchListener']]"
	[Register ("displayImage", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Lcom/connectsdk/service/capability/MediaPlayer$LaunchListener;)V", "GetDisplayImage_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Lcom_connectsdk_service_capability_MediaPlayer_LaunchListener_Handler")]
	public virtual unsafe void DisplayImage (string url, string mimeType, string title, string description, string iconSrc, global::Com.Connectsdk.Service.Capability.IMediaPlayerLaunchListener listener)
	{
		// Signature with five java.lang.String parameters, then the LaunchListener, returning
		// void.
		const string __id = "displayImage.(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Lcom/connectsdk/service/capability/MediaPlayer$LaunchListener;)V";
		// Creates a Java string as a local reference for each text argument before the try block,
		// so that finally can delete all of them.
		var native_url = JNIEnv.NewString (url);
		var native_mimeType = JNIEnv.NewString (mimeType);
		var native_title = JNIEnv.NewString (title);
		var native_description = JNIEnv.NewString (description);
		var native_iconSrc = JNIEnv.NewString (iconSrc);
		// Everything from here to the call is guarded so the local string references are released
		// even on failure.
		try {
			// Six slots: five strings followed by the listener.
			JniArgumentValue* __args = stackalloc JniArgumentValue [6];
			__args [0] = new JniArgumentValue (native_url);
			__args [1] = new JniArgumentValue (native_mimeType);
			__args [2] = new JniArgumentValue (native_title);
			__args [3] = new JniArgumentValue (native_description);
			__args [4] = new JniArgumentValue (native_iconSrc);
			// The listener goes by its existing handle, unlike the strings, which are newly
			// created above.
			__args [5] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
			// Java receives all five strings and the listener in signature order; swapping two
			// strings here would silently send the wrong text.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		} finally {
			// Deletes each Java string created above. Local references are limited per native
			// frame, so long-running threads must not leak them.
			JNIEnv.DeleteLocalRef (native_url);
			JNIEnv.DeleteLocalRef (native_mimeType);
			JNIEnv.DeleteLocalRef (native_title);
			JNIEnv.DeleteLocalRef (native_description);
			JNIEnv.DeleteLocalRef (native_iconSrc);
			// Only the listener needs KeepAlive; the strings are raw JNI references that no
			// collector tracks.
			global::System.GC.KeepAlive (listener);
		}
	}

	/// <summary>
	/// Delegate cache for the seven-string displayMedia method.
	/// </summary>
	static Delegate cb_displayMedia_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Lcom_connectsdk_service_capability_MediaPlayer_LaunchListener_;
#pragma warning disable 0169
	/// <summary>
	/// Handler named in DisplayMedia's Register attribute; the long name encodes seven String
	/// parameters plus the listener.
	/// </summary>
	static Delegate GetDisplayMedia_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Lcom_connectsdk_service_capability_MediaPlayer_LaunchListener_Handler ()
	{
		if (cb_displayMedia_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Lcom_connectsdk_service_capability_MediaPlayer_LaunchListener_ == null)
			cb_displayMedia_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Lcom_connectsdk_service_capability_MediaPlayer_LaunchListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_DisplayMedia_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Lcom_connectsdk_service_capability_MediaPlayer_LaunchListener_);
		return cb_displayMedia_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Lcom_connectsdk_service_capability_MediaPlayer_LaunchListener_;
	}

	/// <summary>
	/// Java-to-managed path for DisplayMedia. It receives ten IntPtrs: env, this, seven strings and
	/// the listener.
	/// </summary>
	static void n_DisplayMedia_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Lcom_connectsdk_service_capability_MediaPlayer_LaunchListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_url, IntPtr native_mimeType, IntPtr native_title, IntPtr native_description, IntPtr native_mediaId, IntPtr native_senderId, IntPtr native_iconSrc, IntPtr native_listener)
	{
		global::Com.Connectsdk.Service.DLNAService __this = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.DLNAService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		// Each of the seven handles becomes a managed string; Java keeps ownership of the
		// originals.
		string url = JNIEnv.GetString (native_url, JniHandleOwnership.DoNotTransfer);
		string mimeType = JNIEnv.GetString (native_mimeType, JniHandleOwnership.DoNotTransfer);
		string title = JNIEnv.GetString (native_title, JniHandleOwnership.DoNotTransfer);
		string description = JNIEnv.GetString (native_description, JniHandleOwnership.DoNotTransfer);
		// mediaId and senderId are the two fields that displayMedia has beyond the five fields of
		// the string-based displayImage.
		string mediaId = JNIEnv.GetString (native_mediaId, JniHandleOwnership.DoNotTransfer);
		// Read without taking over, like the other strings.
		string senderId = JNIEnv.GetString (native_senderId, JniHandleOwnership.DoNotTransfer);
		string iconSrc = JNIEnv.GetString (native_iconSrc, JniHandleOwnership.DoNotTransfer);
		global::Com.Connectsdk.Service.Capability.IMediaPlayerLaunchListener listener = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.Capability.IMediaPlayerLaunchListener> (native_listener, JniHandleOwnership.DoNotTransfer);
		// Argument order must match the managed DisplayMedia signature exactly, since all seven
		// strings share one type and the compiler cannot catch a swap.
		__this.DisplayMedia (url, mimeType, title, description, mediaId, senderId, iconSrc, listener);
	}
#pragma warning restore 0169

	// Metadata.xml XPath method reference: path="/api/package[@name='com.connectsdk.service']/class[@name='DLNAService']/method[@name='displayMedia' and count(parameter)=8 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.String'] and parameter[5][@type='java.lang.String'] and parameter[6][@type='java.lang.String'] and parameter[7][@type='java.lang.String'] and parameter[8][@type='com.connectsdk.service.capability.MediaPlayer.LaunchListener']]"
	[Register ("displayMedia", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Lcom/connectsdk/service/capability/MediaPlayer$LaunchListener;)V", "GetDisplayMedia_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Lcom_connectsdk_service_capability_MediaPlayer_LaunchListener_Handler")]
	public virtual unsafe void DisplayMedia (string url, string mimeType, string title, string description, string mediaId, string senderId, string iconSrc, global::Com.Connectsdk.Service.Capability.IMediaPlayerLaunchListener listener)
	{
		// Signature: seven strings, then LaunchListener, returning void.
		const string __id = "displayMedia.(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Lcom/connectsdk/service/capability/MediaPlayer$LaunchListener;)V";
		// Seven Java strings are created as local references up front and released in the finally
		// block.
		var native_url = JNIEnv.NewString (url);
		var native_mimeType = JNIEnv.NewString (mimeType);
		var native_title = JNIEnv.NewString (title);
		var native_description = JNIEnv.NewString (description);
		var native_mediaId = JNIEnv.NewString (mediaId);
		var native_senderId = JNIEnv.NewString (senderId);
		// iconSrc is the last string and goes in slot 6.
		var native_iconSrc = JNIEnv.NewString (iconSrc);
		try {
			// Eight slots: seven strings and the listener.
			JniArgumentValue* __args = stackalloc JniArgumentValue [8];
			__args [0] = new JniArgumentValue (native_url);
			__args [1] = new JniArgumentValue (native_mimeType);
			__args [2] = new JniArgumentValue (native_title);
			__args [3] = new JniArgumentValue (native_description);
			__args [4] = new JniArgumentValue (native_mediaId);
			__args [5] = new JniArgumentValue (native_senderId);
			__args [6] = new JniArgumentValue (native_iconSrc);
			// The listener is in slot 7, the last position of the signature.
			__args [7] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
			// Void call; results go to the listener.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		} finally {
			// Releases all seven local string references, on success and on failure alike.
			JNIEnv.DeleteLocalRef (native_url);
			JNIEnv.DeleteLocalRef (native_mimeType);
			JNIEnv.DeleteLocalRef (native_title);
			JNIEnv.DeleteLocalRef (native_description);
			JNIEnv.DeleteLocalRef (native_mediaId);
			JNIEnv.DeleteLocalRef (native_senderId);
			JNIEnv.DeleteLocalRef (native_iconSrc);
			// The listener wrapper is kept alive through the call.
			global::System.GC.KeepAlive (listener);
		}
	}

	/// <summary>
	/// Delegate cache for the Java-to-managed fastForward path.
	/// </summary>
	static Delegate cb_fastForward_Lcom_connectsdk_service_capability_listeners_ResponseListener_;
#pragma warning disable 0169
	/// <summary>
	/// Supplies the delegate when a managed subclass overrides FastForward.
	/// </summary>
	static Delegate GetFastForward_Lcom_connectsdk_service_capability_listeners_ResponseListener_Handler ()
	{
		if (cb_fastForward_Lcom_connectsdk_service_capability_listeners_ResponseListener_ == null)
			cb_fastForward_Lcom_connectsdk_service_capability_listeners_ResponseListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_FastForward_Lcom_connectsdk_service_capability_listeners_ResponseListener_);
		return cb_fastForward_Lcom_connectsdk_service_capability_listeners_ResponseListener_;
	}

	/// <summary>
	/// Java calls this when fastForward runs on a managed subclass instance.
	/// </summary>
	static void n_FastForward_Lcom_connectsdk_service_capability_listeners_ResponseListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
	{
		global::Com.Connectsdk.Service.DLNAService __this = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.DLNAService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		global::Com.Connectsdk.Service.Capability.Listeners.IResponseListener listener = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.Capability.Listeners.IResponseListener> (native_listener, JniHandleOwnership.DoNotTransfer);
		// Forwards to the override with the wrapped listener.
		__this.FastForward (listener);
	}
#pragma warning restore 0169

	// Metadata.xml XPath method reference: path="/api/package[@name='com.connectsdk.service']/class[@name='DLNAService']/method[@name='fastForward' and count(parameter)=1 and parameter[1][@type='com.connectsdk.service.capability.listeners.ResponseListener']]"
	[Register ("fastForward", "(Lcom/connectsdk/service/capability/listeners/ResponseListener;)V", "GetFastForward_Lcom_connectsdk_service_capability_listeners_ResponseListener_Handler")]
	public virtual unsafe void FastForward (global::Com.Connectsdk.Service.Capability.Listeners.IResponseListener listener)
	{
		// Signature takes one ResponseListener and returns void.
		const string __id = "fastForward.(Lcom/connectsdk/service/capability/listeners/ResponseListener;)V";
		try {
			// A single slot for the listener.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
			// Virtual void call into Java fastForward. The outcome is reported through the
			// listener.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		} finally {
			// Keeps the listener wrapper alive until Java holds its handle.
			global::System.GC.KeepAlive (listener);
		}
	}

	/// <summary>
	/// Delegate cache for getMediaData's override path.
	/// </summary>
	static Delegate cb_getMediaData_Lcom_connectsdk_service_capability_MediaControl_MediaDataListener_;
#pragma warning disable 0169
	/// <summary>
	/// Named in GetMediaData's Register attribute; returns the delegate, creating it once.
	/// </summary>
	static Delegate GetGetMediaData_Lcom_connectsdk_service_capability_MediaControl_MediaDataListener_Handler ()
	{
		if (cb_getMediaData_Lcom_connectsdk_service_capability_MediaControl_MediaDataListener_ == null)
			cb_getMediaData_Lcom_connectsdk_service_capability_MediaControl_MediaDataListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_GetMediaData_Lcom_connectsdk_service_capability_MediaControl_MediaDataListener_);
		return cb_getMediaData_Lcom_connectsdk_service_capability_MediaControl_MediaDataListener_;
	}

	/// <summary>
	/// Java calls this when a managed subclass overrides GetMediaData.
	/// </summary>
	static void n_GetMediaData_Lcom_connectsdk_service_capability_MediaControl_MediaDataListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
	{
		global::Com.Connectsdk.Service.DLNAService __this = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.DLNAService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		// The listener type is MediaControl$MediaDataListener, the listener through which the
		// media data is delivered.
		global::Com.Connectsdk.Service.Capability.IMediaControlMediaDataListener listener = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.Capability.IMediaControlMediaDataListener> (native_listener, JniHandleOwnership.DoNotTransfer);
		// Although the name starts with Get, the method returns void; the data goes to the
		// listener.
		__this.GetMediaData (listener);
	}
#pragma warning restore 0169

	// Metadata.xml XPath method reference: path="/api/package[@name='com.connectsdk.service']/class[@name='DLNAService']/method[@name='getMediaData' and count(parameter)=1 and parameter[1][@type='com.connectsdk.service.capability.MediaControl.MediaDataListener']]"
	[Register ("getMediaData", "(Lcom/connectsdk/service/capability/MediaControl$MediaDataListener;)V", "GetGetMediaData_Lcom_connectsdk_service_capability_MediaControl_MediaDataListener_Handler")]
	public virtual unsafe void GetMediaData (global::Com.Connectsdk.Service.Capability.IMediaControlMediaDataListener listener)
	{
		// Signature: one MediaDataListener argument and a void result.
		const string __id = "getMediaData.(Lcom/connectsdk/service/capability/MediaControl$MediaDataListener;)V";
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// A null listener becomes a zero handle; whether Java tolerates that is up to
			// getMediaData.
			__args [0] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
			// Virtual call; any data arrives later through the listener.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		} finally {
			global::System.GC.KeepAlive (listener);
		}
	}

	/// <summary>
	/// Delegate cache for the protected getMessageXml override path.
	/// </summary>
	static Delegate cb_getMessageXml_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_;
#pragma warning disable 0169
	/// <summary>
	/// Supplies the delegate for getMessageXml. The Func has seven IntPtrs: env, this, three
	/// strings, the map, and the returned string.
	/// </summary>
	static Delegate GetGetMessageXml_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_Handler ()
	{
		if (cb_getMessageXml_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_ == null)
			cb_getMessageXml_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_GetMessageXml_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_);
		return cb_getMessageXml_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_;
	}

	/// <summary>
	/// Lets Java call a managed override of GetMessageXml and receive a Java string back.
	/// </summary>
	static IntPtr n_GetMessageXml_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_serviceURN, IntPtr native_method, IntPtr native_instanceId, IntPtr native__params)
	{
		global::Com.Connectsdk.Service.DLNAService __this = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.DLNAService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		// serviceURN, method and instanceId are copied as managed strings; Java keeps its
		// references.
		string serviceURN = JNIEnv.GetString (native_serviceURN, JniHandleOwnership.DoNotTransfer);
		string method = JNIEnv.GetString (native_method, JniHandleOwnership.DoNotTransfer);
		string instanceId = JNIEnv.GetString (native_instanceId, JniHandleOwnership.DoNotTransfer);
		// Wraps the Java Map as a managed IDictionary<string,string> without taking over the
		// reference. If a managed override changes the dictionary, it changes the same Java map
		// through the wrapper.
		global::System.Collections.Generic.IDictionary<string, string> _params = Android.Runtime.JavaDictionary<string, string>.FromJniHandle (native__params, JniHandleOwnership.DoNotTransfer);
		// The managed result is turned into a new Java string, and that local reference is what
		// Java receives.
		IntPtr __ret = JNIEnv.NewString (__this.GetMessageXml (serviceURN, method, instanceId, _params));
		// Returning the handle hands ownership to Java, so it is not deleted here.
		return __ret;
	}
#pragma warning restore 0169

	// Metadata.xml XPath method reference: path="/api/package[@name='com.connectsdk.service']/class[@name='DLNAService']/method[@name='getMessageXml' and count(parameter)=4 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.util.Map']]"
	[Register ("getMessageXml", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/util/Map;)Ljava/lang/String;", "GetGetMessageXml_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_Handler")]
	protected virtual unsafe string GetMessageXml (string serviceURN, string method, string instanceId, global::System.Collections.Generic.IDictionary<string, string> @params)
	{
		// Signature: three Strings and a java.util.Map, returning java.lang.String.
		const string __id = "getMessageXml.(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/util/Map;)Ljava/lang/String;";
		// Three Java strings are created before the try block so that finally can release them.
		var native_serviceURN = JNIEnv.NewString (serviceURN);
		var native_method = JNIEnv.NewString (method);
		var native_instanceId = JNIEnv.NewString (instanceId);
		// Converts the managed dictionary into a Java Map local reference. It is deleted in
		// finally just like the strings.
		var native__params = Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (@params);
		try {
			// Four slots, in the order URN, method, instanceId, params.
			JniArgumentValue* __args = stackalloc JniArgumentValue [4];
			__args [0] = new JniArgumentValue (native_serviceURN);
			__args [1] = new JniArgumentValue (native_method);
			__args [2] = new JniArgumentValue (native_instanceId);
			__args [3] = new JniArgumentValue (native__params);
			// Object-returning virtual call that yields the XML text as a Java string reference.
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			// Reads the result into a managed string and takes over its local reference, so the
			// Java string is freed right after the copy.
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		} finally {
			// Runs after the return value has been computed, so the argument references are
			// released only once Java is finished with them.
			JNIEnv.DeleteLocalRef (native_serviceURN);
			JNIEnv.DeleteLocalRef (native_method);
			JNIEnv.DeleteLocalRef (native_instanceId);
			// Deletes the Java Map made from the dictionary above; the managed dictionary itself
			// is not affected.
			JNIEnv.DeleteLocalRef (native__params);
			// Keeps the managed dictionary alive through the call, since the Java map was built
			// from it.
			global::System.GC.KeepAlive (@params);
		}
	}

	/// <summary>
	/// Delegate cache for the protected getMetadata override path.
	/// </summary>
	static Delegate cb_getMetadata_Ljava_lang_String_Lcom_connectsdk_core_SubtitleInfo_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
	/// <summary>
	/// Named in GetMetadata's Register attribute. It handles a signature with seven strings and a
	/// SubtitleInfo in the second position.
	/// </summary>
	static Delegate GetGetMetadata_Ljava_lang_String_Lcom_connectsdk_core_SubtitleInfo_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Handler ()
	{
		if (cb_getMetadata_Ljava_lang_String_Lcom_connectsdk_core_SubtitleInfo_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ == null)
			cb_getMetadata_Ljava_lang_String_Lcom_connectsdk_core_SubtitleInfo_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_GetMetadata_Ljava_lang_String_Lcom_connectsdk_core_SubtitleInfo_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_);
		return cb_getMetadata_Ljava_lang_String_Lcom_connectsdk_core_SubtitleInfo_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_;
	}

	/// <summary>
	/// Java-to-managed path for GetMetadata. Subtitle is the only non-string argument and sits
	/// second, between mediaURL and mime.
	/// </summary>
	static IntPtr n_GetMetadata_Ljava_lang_String_Lcom_connectsdk_core_SubtitleInfo_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_mediaURL, IntPtr native_subtitle, IntPtr native_mime, IntPtr native_title, IntPtr native_description, IntPtr native_mediaId, IntPtr native_senderId, IntPtr native_iconUrl)
	{
		global::Com.Connectsdk.Service.DLNAService __this = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.DLNAService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		string mediaURL = JNIEnv.GetString (native_mediaURL, JniHandleOwnership.DoNotTransfer);
		// The subtitle is wrapped as a Java object rather than read as a string; it is null when
		// Java passed null.
		global::Com.Connectsdk.Core.SubtitleInfo subtitle = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Core.SubtitleInfo> (native_subtitle, JniHandleOwnership.DoNotTransfer);
		string mime = JNIEnv.GetString (native_mime, JniHandleOwnership.DoNotTransfer);
		string title = JNIEnv.GetString (native_title, JniHandleOwnership.DoNotTransfer);
		string description = JNIEnv.GetString (native_description, JniHandleOwnership.DoNotTransfer);
		string mediaId = JNIEnv.GetString (native_mediaId, JniHandleOwnership.DoNotTransfer);
		string senderId = JNIEnv.GetString (native_senderId, JniHandleOwnership.DoNotTransfer);
		string iconUrl = JNIEnv.GetString (native_iconUrl, JniHandleOwnership.DoNotTransfer);
		// Calls the override and returns its string result to Java as a new local reference.
		IntPtr __ret = JNIEnv.NewString (__this.GetMetadata (mediaURL, subtitle, mime, title, description, mediaId, senderId, iconUrl));
		return __ret;
	}
#pragma warning restore 0169

	// Metadata.xml XPath method reference: path="/api/package[@name='com.connectsdk.service']/class[@name='DLNAService']/method[@name='getMetadata' and count(parameter)=8 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.connectsdk.core.SubtitleInfo'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.String'] and parameter[5][@type='java.lang.String'] and parameter[6][@type='java.lang.String'] and parameter[7][@type='java.lang.String'] and parameter[8][@type='java.lang.String']]"
	[Register ("getMetadata", "(Ljava/lang/String;Lcom/connectsdk/core/SubtitleInfo;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)Ljava/lang/String;", "GetGetMetadata_Ljava_lang_String_Lcom_connectsdk_core_SubtitleInfo_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Handler")]
	protected virtual unsafe string GetMetadata (string mediaURL, global::Com.Connectsdk.Core.SubtitleInfo subtitle, string mime, string title, string description, string mediaId, string senderId, string iconUrl)
	{
		// Signature: String, SubtitleInfo, six more Strings, returning String.
		const string __id = "getMetadata.(Ljava/lang/String;Lcom/connectsdk/core/SubtitleInfo;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)Ljava/lang/String;";
		// Seven Java strings are created for the seven text arguments. The subtitle is passed by
		// its existing handle and needs no new reference.
		var native_mediaURL = JNIEnv.NewString (mediaURL);
		var native_mime = JNIEnv.NewString (mime);
		var native_title = JNIEnv.NewString (title);
		var native_description = JNIEnv.NewString (description);
		var native_mediaId = JNIEnv.NewString (mediaId);
		var native_senderId = JNIEnv.NewString (senderId);
		var native_iconUrl = JNIEnv.NewString (iconUrl);
		// Guards the call so every created string is deleted even if Java throws.
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [8];
			__args [0] = new JniArgumentValue (native_mediaURL);
			// Slot 1 is the subtitle handle, which is zero when subtitle is null.
			__args [1] = new JniArgumentValue ((subtitle == null) ? IntPtr.Zero : ((global::Java.Lang.Object) subtitle).Handle);
			__args [2] = new JniArgumentValue (native_mime);
			__args [3] = new JniArgumentValue (native_title);
			__args [4] = new JniArgumentValue (native_description);
			__args [5] = new JniArgumentValue (native_mediaId);
			__args [6] = new JniArgumentValue (native_senderId);
			__args [7] = new JniArgumentValue (native_iconUrl);
			// The metadata text comes back as an object reference.
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			// Copies the result to a managed string and frees the Java reference in the same step.
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		} finally {
			// Releases each local string, in the order they were created.
			JNIEnv.DeleteLocalRef (native_mediaURL);
			JNIEnv.DeleteLocalRef (native_mime);
			JNIEnv.DeleteLocalRef (native_title);
			JNIEnv.DeleteLocalRef (native_description);
			JNIEnv.DeleteLocalRef (native_mediaId);
			JNIEnv.DeleteLocalRef (native_senderId);
			JNIEnv.DeleteLocalRef (native_iconUrl);
			// The subtitle wrapper is the only managed object to keep alive here.
			global::System.GC.KeepAlive (subtitle);
		}
	}

	/// <summary>
	/// Delegate cache for the getMute override path.
	/// </summary>
	static Delegate cb_getMute_Lcom_connectsdk_service_capability_VolumeControl_MuteListener_;
#pragma warning disable 0169
	/// <summary>
	/// Supplies the delegate for Java getMute when a subclass overrides GetMute.
	/// </summary>
	static Delegate GetGetMute_Lcom_connectsdk_service_capability_VolumeControl_MuteListener_Handler ()
	{
		if (cb_getMute_Lcom_connectsdk_service_capability_VolumeControl_MuteListener_ == null)
			cb_getMute_Lcom_connectsdk_service_capability_VolumeControl_MuteListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_GetMute_Lcom_connectsdk_service_capability_VolumeControl_MuteListener_);
		return cb_getMute_Lcom_connectsdk_service_capability_VolumeControl_MuteListener_;
	}

	/// <summary>
	/// Java calls this to run a managed GetMute override.
	/// </summary>
	static void n_GetMute_Lcom_connectsdk_service_capability_VolumeControl_MuteListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
	{
		global::Com.Connectsdk.Service.DLNAService __this = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.DLNAService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		// The listener type is VolumeControl$MuteListener, through which the mute state is
		// delivered.
		global::Com.Connectsdk.Service.Capability.IVolumeControlMuteListener listener = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.Capability.IVolumeControlMuteListener> (native_listener, JniHandleOwnership.DoNotTransfer);
		__this.GetMute (listener);
	}
#pragma warning restore 0169

	// Metadata.xml XPath method reference: path="/api/package[@name='com.connectsdk.service']/class[@name='DLNAService']/method[@name='getMute' and count(parameter)=1 and parameter[1][@type='com.connectsdk.service.capability.VolumeControl.MuteListener']]"
	[Register ("getMute", "(Lcom/connectsdk/service/capability/VolumeControl$MuteListener;)V", "GetGetMute_Lcom_connectsdk_service_capability_VolumeControl_MuteListener_Handler")]
	public virtual unsafe void GetMute (global::Com.Connectsdk.Service.Capability.IVolumeControlMuteListener listener)
	{
		// Signature: one MuteListener and a void result; the mute state is not a return value.
		const string __id = "getMute.(Lcom/connectsdk/service/capability/VolumeControl$MuteListener;)V";
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// One slot, holding the listener's handle or zero.
			__args [0] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
			// Void virtual call; the answer comes later through the listener.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		} finally {
			global::System.GC.KeepAlive (listener);
		}
	}

	/// <summary>
	/// Delegate cache for the getPlayState override path.
	/// </summary>
	static Delegate cb_getPlayState_Lcom_connectsdk_service_capability_MediaControl_PlayStateListener_;
#pragma warning disable 0169
	/// <summary>
	/// Named in GetPlayState's Register attribute.
	/// </summary>
	static Delegate GetGetPlayState_Lcom_connectsdk_service_capability_MediaControl_PlayStateListener_Handler ()
	{
		if (cb_getPlayState_Lcom_connectsdk_service_capability_MediaControl_PlayStateListener_ == null)
			cb_getPlayState_Lcom_connectsdk_service_capability_MediaControl_PlayStateListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_GetPlayState_Lcom_connectsdk_service_capability_MediaControl_PlayStateListener_);
		return cb_getPlayState_Lcom_connectsdk_service_capability_MediaControl_PlayStateListener_;
	}

	/// <summary>
	/// Java calls this when a managed subclass overrides GetPlayState.
	/// </summary>
	static void n_GetPlayState_Lcom_connectsdk_service_capability_MediaControl_PlayStateListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
	{
		global::Com.Connectsdk.Service.DLNAService __this = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.DLNAService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		// Wraps the PlayStateListener that receives the play state.
		global::Com.Connectsdk.Service.Capability.IMediaControlPlayStateListener listener = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.Capability.IMediaControlPlayStateListener> (native_listener, JniHandleOwnership.DoNotTransfer);
		__this.GetPlayState (listener);
	}
#pragma warning restore 0169

	// Metadata.xml XPath method reference: path="/api/package[@name='com.connectsdk.service']/class[@name='DLNAService']/method[@name='getPlayState' and count(parameter)=1 and parameter[1][@type='com.connectsdk.service.capability.MediaControl.PlayStateListener']]"
	[Register ("getPlayState", "(Lcom/connectsdk/service/capability/MediaControl$PlayStateListener;)V", "GetGetPlayState_Lcom_connectsdk_service_capability_MediaControl_PlayStateListener_Handler")]
	public virtual unsafe void GetPlayState (global::Com.Connectsdk.Service.Capability.IMediaControlPlayStateListener listener)
	{
		// Signature: one MediaControl$PlayStateListener and a void result.
		const string __id = "getPlayState.(Lcom/connectsdk/service/capability/MediaControl$PlayStateListener;)V";
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
			// The play state is reported only through the listener.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		} finally {
			global::System.GC.KeepAlive (listener);
		}
	}

	/// <summary>
	/// Delegate cache for the getVolume override path.
	/// </summary>
	static Delegate cb_getVolume_Lcom_connectsdk_service_capability_VolumeControl_VolumeListener_;
#pragma warning disable 0169
	/// <summary>
	/// Supplies the delegate for Java getVolume when a subclass overrides GetVolume.
	/// </summary>
	static Delegate GetGetVolume_Lcom_connectsdk_service_capability_VolumeControl_VolumeListener_Handler ()
	{
		if (cb_getVolume_Lcom_connectsdk_service_capability_VolumeControl_VolumeListener_ == null)
			cb_getVolume_Lcom_connectsdk_service_capability_VolumeControl_VolumeListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_GetVolume_Lcom_connectsdk_service_capability_VolumeControl_VolumeListener_);
		return cb_getVolume_Lcom_connectsdk_service_capability_VolumeControl_VolumeListener_;
	}

	/// <summary>
	/// Java-to-managed path for GetVolume.
	/// </summary>
	static void n_GetVolume_Lcom_connectsdk_service_capability_VolumeControl_VolumeListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
	{
		global::Com.Connectsdk.Service.DLNAService __this = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.DLNAService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		// Wraps the VolumeListener that receives the volume value.
		global::Com.Connectsdk.Service.Capability.IVolumeControlVolumeListener listener = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.Capability.IVolumeControlVolumeListener> (native_listener, JniHandleOwnership.DoNotTransfer);
		__this.GetVolume (listener);
	}
#pragma warning restore 0169

	// Metadata.xml XPath method reference: path="/api/package[@name='com.connectsdk.service']/class[@name='DLNAService']/method[@name='getVolume' and count(parameter)=1 and parameter[1][@type='com.connectsdk.service.capability.VolumeControl.VolumeListener']]"
	[Register ("getVolume", "(Lcom/connectsdk/service/capability/VolumeControl$VolumeListener;)V", "GetGetVolume_Lcom_connectsdk_service_capability_VolumeControl_VolumeListener_Handler")]
	public virtual unsafe void GetVolume (global::Com.Connectsdk.Service.Capability.IVolumeControlVolumeListener listener)
	{
		// Signature: one VolumeControl$VolumeListener and a void result.
		const string __id = "getVolume.(Lcom/connectsdk/service/capability/VolumeControl$VolumeListener;)V";
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
			// The volume arrives through the listener, not as a return value.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		} finally {
			global::System.GC.KeepAlive (listener);
		}
	}

	/// <summary>
	/// Delegate cache for jumpToTrack. The "J" in the name is the JNI code for a Java long.
	/// </summary>
	static Delegate cb_jumpToTrack_JLcom_connectsdk_service_capability_listeners_ResponseListener_;
#pragma warning disable 0169
	/// <summary>
	/// Supplies the delegate for Java jumpToTrack(long, listener).
	/// </summary>
	static Delegate GetJumpToTrack_JLcom_connectsdk_service_capability_listeners_ResponseListener_Handler ()
	{
		// The long index travels as a plain value in the Action type; it is not a handle.
		if (cb_jumpToTrack_JLcom_connectsdk_service_capability_listeners_ResponseListener_ == null)
			cb_jumpToTrack_JLcom_connectsdk_service_capability_listeners_ResponseListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, long, IntPtr>) n_JumpToTrack_JLcom_connectsdk_service_capability_listeners_ResponseListener_);
		return cb_jumpToTrack_JLcom_connectsdk_service_capability_listeners_ResponseListener_;
	}

	/// <summary>
	/// Java passes the index directly as a 64-bit value, so unlike object arguments it needs no
	/// wrapping.
	/// </summary>
	static void n_JumpToTrack_JLcom_connectsdk_service_capability_listeners_ResponseListener_ (IntPtr jnienv, IntPtr native__this, long index, IntPtr native_listener)
	{
		global::Com.Connectsdk.Service.DLNAService __this = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.DLNAService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		global::Com.Connectsdk.Service.Capability.Listeners.IResponseListener listener = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.Capability.Listeners.IResponseListener> (native_listener, JniHandleOwnership.DoNotTransfer);
		// Index and listener are forwarded to the managed override unchanged.
		__this.JumpToTrack (index, listener);
	}
#pragma warning restore 0169

	// Metadata.xml XPath method reference: path="/api/package[@name='com.connectsdk.service']/class[@name='DLNAService']/method[@name='jumpToTrack' and count(parameter)=2 and parameter[1][@type='long'] and parameter[2][@type='com.connectsdk.service.capability.listeners.ResponseListener']]"
	[Register ("jumpToTrack", "(JLcom/connectsdk/service/capability/listeners/ResponseListener;)V", "GetJumpToTrack_JLcom_connectsdk_service_capability_listeners_ResponseListener_Handler")]
	public virtual unsafe void JumpToTrack (long index, global::Com.Connectsdk.Service.Capability.Listeners.IResponseListener listener)
	{
		// "(J...)" marks a long first parameter; a managed int would not match this signature.
		const string __id = "jumpToTrack.(JLcom/connectsdk/service/capability/listeners/ResponseListener;)V";
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			// Stores the 64-bit index by value; nothing needs freeing afterwards. Range checks,
			// such as for a negative index, are left to the Java side.
			__args [0] = new JniArgumentValue (index);
			__args [1] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
			// Void call; success or failure goes to the listener.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		} finally {
			global::System.GC.KeepAlive (listener);
		}
	}

	/// <summary>
	/// Delegate cache for the next override path.
	/// </summary>
	static Delegate cb_next_Lcom_connectsdk_service_capability_listeners_ResponseListener_;
#pragma warning disable 0169
	/// <summary>
	/// Named in Next's Register attribute.
	/// </summary>
	static Delegate GetNext_Lcom_connectsdk_service_capability_listeners_ResponseListener_Handler ()
	{
		if (cb_next_Lcom_connectsdk_service_capability_listeners_ResponseListener_ == null)
			cb_next_Lcom_connectsdk_service_capability_listeners_ResponseListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Next_Lcom_connectsdk_service_capability_listeners_ResponseListener_);
		return cb_next_Lcom_connectsdk_service_capability_listeners_ResponseListener_;
	}

	/// <summary>
	/// Java calls this when next runs on a managed subclass.
	/// </summary>
	static void n_Next_Lcom_connectsdk_service_capability_listeners_ResponseListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
	{
		global::Com.Connectsdk.Service.DLNAService __this = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.DLNAService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		global::Com.Connectsdk.Service.Capability.Listeners.IResponseListener listener = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.Capability.Listeners.IResponseListener> (native_listener, JniHandleOwnership.DoNotTransfer);
		// Forwards to the managed Next override.
		__this.Next (listener);
	}
#pragma warning restore 0169

	// Metadata.xml XPath method reference: path="/api/package[@name='com.connectsdk.service']/class[@name='DLNAService']/method[@name='next' and count(parameter)=1 and parameter[1][@type='com.connectsdk.service.capability.listeners.ResponseListener']]"
	[Register ("next", "(Lcom/connectsdk/service/capability/listeners/ResponseListener;)V", "GetNext_Lcom_connectsdk_service_capability_listeners_ResponseListener_Handler")]
	public virtual unsafe void Next (global::Com.Connectsdk.Service.Capability.Listeners.IResponseListener listener)
	{
		// Signature: one ResponseListener and a void result.
		const string __id = "next.(Lcom/connectsdk/service/capability/listeners/ResponseListener;)V";
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
			// Virtual void call into Java next.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		} finally {
			global::System.GC.KeepAlive (listener);
		}
	}

	/// <summary>
	/// Delegate cache for the pause override path.
	/// </summary>
	static Delegate cb_pause_Lcom_connectsdk_service_capability_listeners_ResponseListener_;
#pragma warning disable 0169
	/// <summary>
	/// Supplies the pause delegate, creating it at most once after a null check.
	/// </summary>
	static Delegate GetPause_Lcom_connectsdk_service_capability_listeners_ResponseListener_Handler ()
	{
		if (cb_pause_Lcom_connectsdk_service_capability_listeners_ResponseListener_ == null)
			cb_pause_Lcom_connectsdk_service_capability_listeners_ResponseListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Pause_Lcom_connectsdk_service_capability_listeners_ResponseListener_);
		return cb_pause_Lcom_connectsdk_service_capability_listeners_ResponseListener_;
	}

	/// <summary>
	/// Java-to-managed path for Pause.
	/// </summary>
	static void n_Pause_Lcom_connectsdk_service_capability_listeners_ResponseListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
	{
		global::Com.Connectsdk.Service.DLNAService __this = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.DLNAService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		global::Com.Connectsdk.Service.Capability.Listeners.IResponseListener listener = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.Capability.Listeners.IResponseListener> (native_listener, JniHandleOwnership.DoNotTransfer);
		// Runs the managed Pause override with the wrapped listener.
		__this.Pause (listener);
	}
#pragma warning restore 0169

	// Metadata.xml XPath method reference: path="/api/package[@name='com.connectsdk.service']/class[@name='DLNAService']/method[@name='pause' and count(parameter)=1 and parameter[1][@type='com.connectsdk.service.capability.listeners.ResponseListener']]"
	[Register ("pause", "(Lcom/connectsdk/service/capability/listeners/ResponseListener;)V", "GetPause_Lcom_connectsdk_service_capability_listeners_ResponseListener_Handler")]
	public virtual unsafe void Pause (global::Com.Connectsdk.Service.Capability.Listeners.IResponseListener listener)
	{
		// Signature: one ResponseListener and a void result.
		const string __id = "pause.(Lcom/connectsdk/service/capability/listeners/ResponseListener;)V";
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
			// Calls Java pause. The outcome is reported through the listener.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		} finally {
			global::System.GC.KeepAlive (listener);
		}
	}

	/// <summary>
	/// Delegate cache for the play override path.
	/// </summary>
	static Delegate cb_play_Lcom_connectsdk_service_capability_listeners_ResponseListener_;
#pragma warning disable 0169
	/// <summary>
	/// Named in Play's Register attribute.
	/// </summary>
	static Delegate GetPlay_Lcom_connectsdk_service_capability_listeners_ResponseListener_Handler ()
	{
		if (cb_play_Lcom_connectsdk_service_capability_listeners_ResponseListener_ == null)
			cb_play_Lcom_connectsdk_service_capability_listeners_ResponseListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Play_Lcom_connectsdk_service_capability_listeners_ResponseListener_);
		return cb_play_Lcom_connectsdk_service_capability_listeners_ResponseListener_;
	}

	/// <summary>
	/// Java calls this when play runs on a managed subclass.
	/// </summary>
	static void n_Play_Lcom_connectsdk_service_capability_listeners_ResponseListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
	{
		global::Com.Connectsdk.Service.DLNAService __this = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.DLNAService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		global::Com.Connectsdk.Service.Capability.Listeners.IResponseListener listener = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.Capability.Listeners.IResponseListener> (native_listener, JniHandleOwnership.DoNotTransfer);
		// Runs the managed Play override.
		__this.Play (listener);
	}
#pragma warning restore 0169

	// Metadata.xml XPath method reference: path="/api/package[@name='com.connectsdk.service']/class[@name='DLNAService']/method[@name='play' and count(parameter)=1 and parameter[1][@type='com.connectsdk.service.capability.listeners.ResponseListener']]"
	[Register ("play", "(Lcom/connectsdk/service/capability/listeners/ResponseListener;)V", "GetPlay_Lcom_connectsdk_service_capability_listeners_ResponseListener_Handler")]
	public virtual unsafe void Play (global::Com.Connectsdk.Service.Capability.Listeners.IResponseListener listener)
	{
		// Signature: one ResponseListener and a void result.
		const string __id = "play.(Lcom/connectsdk/service/capability/listeners/ResponseListener;)V";
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
			// Virtual void call into Java play.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		} finally {
			global::System.GC.KeepAlive (listener);
		}
	}

	/// <summary>
	/// Delegate cache for playMedia(MediaInfo, boolean, listener). The "Z" is the JNI code for a
	/// Java boolean.
	/// </summary>
	static Delegate cb_playMedia_Lcom_connectsdk_core_MediaInfo_ZLcom_connectsdk_service_capability_MediaPlayer_LaunchListener_;
#pragma warning disable 0169
	/// <summary>
	/// Handler for the MediaInfo overload of playMedia. The string overload below has its own
	/// handler.
	/// </summary>
	static Delegate GetPlayMedia_Lcom_connectsdk_core_MediaInfo_ZLcom_connectsdk_service_capability_MediaPlayer_LaunchListener_Handler ()
	{
		// The Action type carries the boolean as a bool value between the MediaInfo and listener
		// handles.
		if (cb_playMedia_Lcom_connectsdk_core_MediaInfo_ZLcom_connectsdk_service_capability_MediaPlayer_LaunchListener_ == null)
			cb_playMedia_Lcom_connectsdk_core_MediaInfo_ZLcom_connectsdk_service_capability_MediaPlayer_LaunchListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, bool, IntPtr>) n_PlayMedia_Lcom_connectsdk_core_MediaInfo_ZLcom_connectsdk_service_capability_MediaPlayer_LaunchListener_);
		return cb_playMedia_Lcom_connectsdk_core_MediaInfo_ZLcom_connectsdk_service_capability_MediaPlayer_LaunchListener_;
	}

	/// <summary>
	/// Java passes shouldLoop as a JNI boolean, which the marshaller presents as a managed bool.
	/// </summary>
	static void n_PlayMedia_Lcom_connectsdk_core_MediaInfo_ZLcom_connectsdk_service_capability_MediaPlayer_LaunchListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_mediaInfo, bool shouldLoop, IntPtr native_listener)
	{
		global::Com.Connectsdk.Service.DLNAService __this = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.DLNAService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		global::Com.Connectsdk.Core.MediaInfo mediaInfo = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Core.MediaInfo> (native_mediaInfo, JniHandleOwnership.DoNotTransfer);
		global::Com.Connectsdk.Service.Capability.IMediaPlayerLaunchListener listener = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.Capability.IMediaPlayerLaunchListener> (native_listener, JniHandleOwnership.DoNotTransfer);
		// Resolves to the MediaInfo overload, with the loop flag passed through unchanged.
		__this.PlayMedia (mediaInfo, shouldLoop, listener);
	}
#pragma warning restore 0169

	// Metadata.xml XPath method reference: path="/api/package[@name='com.connectsdk.service']/class[@name='DLNAService']/method[@name='playMedia' and count(parameter)=3 and parameter[1][@type='com.connectsdk.core.MediaInfo'] and parameter[2][@type='boolean'] and parameter[3][@type='com.connectsdk.service.capability.MediaPlayer.LaunchListener']]"
	[Register ("playMedia", "(Lcom/connectsdk/core/MediaInfo;ZLcom/connectsdk/service/capability/MediaPlayer$LaunchListener;)V", "GetPlayMedia_Lcom_connectsdk_core_MediaInfo_ZLcom_connectsdk_service_capability_MediaPlayer_LaunchListener_Handler")]
	public virtual unsafe void PlayMedia (global::Com.Connectsdk.Core.MediaInfo mediaInfo, bool shouldLoop, global::Com.Connectsdk.Service.Capability.IMediaPlayerLaunchListener listener)
	{
		// Signature: MediaInfo, boolean, LaunchListener, returning void.
		const string __id = "playMedia.(Lcom/connectsdk/core/MediaInfo;ZLcom/connectsdk/service/capability/MediaPlayer$LaunchListener;)V";
		try {
			// Three slots: media, loop flag, listener.
			JniArgumentValue* __args = stackalloc JniArgumentValue [3];
			__args [0] = new JniArgumentValue ((mediaInfo == null) ? IntPtr.Zero : ((global::Java.Lang.Object) mediaInfo).Handle);
			// The boolean is stored by value in slot 1.
			__args [1] = new JniArgumentValue (shouldLoop);
			__args [2] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
			// Void call; the launch result goes to the listener.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		} finally {
			// Keeps the MediaInfo and listener wrappers alive through the call.
			global::System.GC.KeepAlive (mediaInfo);
			global::System.GC.KeepAlive (listener);
		}
	}

	/// <summary>
	/// Delegate cache for the string overload of playMedia: five strings, a boolean and a listener.
	/// </summary>
	static Delegate cb_playMedia_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ZLcom_connectsdk_service_capability_MediaPlayer_LaunchListener_;
#pragma warning disable 0169
	/// <summary>
	/// Handler named in the Register attribute of the string-based PlayMedia.
	/// </summary>
	static Delegate GetPlayMedia_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ZLcom_connectsdk_service_capability_MediaPlayer_LaunchListener_Handler ()
	{
		// The Action type has nine parameters: env, this, five string handles, the bool and the
		// listener handle.
		if (cb_playMedia_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ZLcom_connectsdk_service_capability_MediaPlayer_LaunchListener_ == null)
			cb_playMedia_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ZLcom_connectsdk_service_capability_MediaPlayer_LaunchListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, bool, IntPtr>) n_PlayMedia_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ZLcom_connectsdk_service_capability_MediaPlayer_LaunchListener_);
		return cb_playMedia_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ZLcom_connectsdk_service_capability_MediaPlayer_LaunchListener_;
	}

	/// <summary>
	/// Java-to-managed path for the string overload of PlayMedia.
	/// </summary>
	static void n_PlayMedia_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ZLcom_connectsdk_service_capability_MediaPlayer_LaunchListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_url, IntPtr native_mimeType, IntPtr native_title, IntPtr native_description, IntPtr native_iconSrc, bool shouldLoop, IntPtr native_listener)
	{
		global::Com.Connectsdk.Service.DLNAService __this = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.DLNAService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		string url = JNIEnv.GetString (native_url, JniHandleOwnership.DoNotTransfer);
		string mimeType = JNIEnv.GetString (native_mimeType, JniHandleOwnership.DoNotTransfer);
		string title = JNIEnv.GetString (native_title, JniHandleOwnership.DoNotTransfer);
		string description = JNIEnv.GetString (native_description, JniHandleOwnership.DoNotTransfer);
		string iconSrc = JNIEnv.GetString (native_iconSrc, JniHandleOwnership.DoNotTransfer);
		global::Com.Connectsdk.Service.Capability.IMediaPlayerLaunchListener listener = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.Capability.IMediaPlayerLaunchListener> (native_listener, JniHandleOwnership.DoNotTransfer);
		// The strings are read as managed copies, and shouldLoop and the listener are forwarded in
		// signature order.
		__this.PlayMedia (url, mimeType, title, description, iconSrc, shouldLoop, listener);
	}
#pragma warning restore 0169

	// Metadata.xml XPath method reference: path="/api/package[@name='com.connectsdk.service']/class[@name='DLNAService']/method[@name='playMedia' and count(parameter)=7 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.String'] and parameter[5][@type='java.lang.String'] and parameter[6][@type='boolean'] and parameter[7][@type='com.connectsdk.service.capability.MediaPlayer.LaunchListener']]"
	[Register ("playMedia", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;ZLcom/connectsdk/service/capability/MediaPlayer$LaunchListener;)V", "GetPlayMedia_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ZLcom_connectsdk_service_capability_MediaPlayer_LaunchListener_Handler")]
	public virtual unsafe void PlayMedia (string url, string mimeType, string title, string description, string iconSrc, bool shouldLoop, global::Com.Connectsdk.Service.Capability.IMediaPlayerLaunchListener listener)
	{
		// Signature: five Strings, a boolean ("Z"), a LaunchListener, returning void.
		const string __id = "playMedia.(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;ZLcom/connectsdk/service/capability/MediaPlayer$LaunchListener;)V";
		// Five Java strings are created up front and deleted in finally.
		var native_url = JNIEnv.NewString (url);
		var native_mimeType = JNIEnv.NewString (mimeType);
		var native_title = JNIEnv.NewString (title);
		var native_description = JNIEnv.NewString (description);
		var native_iconSrc = JNIEnv.NewString (iconSrc);
		try {
			// Seven slots: five strings, the flag, the listener.
			JniArgumentValue* __args = stackalloc JniArgumentValue [7];
			__args [0] = new JniArgumentValue (native_url);
			__args [1] = new JniArgumentValue (native_mimeType);
			__args [2] = new JniArgumentValue (native_title);
			__args [3] = new JniArgumentValue (native_description);
			__args [4] = new JniArgumentValue (native_iconSrc);
			// shouldLoop sits in slot 5, after iconSrc and before the listener.
			__args [5] = new JniArgumentValue (shouldLoop);
			// The listener goes in the last slot, by its existing handle.
			__args [6] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
			// Void virtual call into Java playMedia.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		} finally {
			// Releases the five local string references even if the call throws.
			JNIEnv.DeleteLocalRef (native_url);
			JNIEnv.DeleteLocalRef (native_mimeType);
			JNIEnv.DeleteLocalRef (native_title);
			JNIEnv.DeleteLocalRef (native_description);
			JNIEnv.DeleteLocalRef (native_iconSrc);
			global::System.GC.KeepAlive (listener);
		}
	}

	/// <summary>
	/// Delegate cache for the previous override path.
	/// </summary>
	static Delegate cb_previous_Lcom_connectsdk_service_capability_listeners_ResponseListener_;
#pragma warning disable 0169
	/// <summary>
	/// Named in Previous's Register attribute.
	/// </summary>
	static Delegate GetPrevious_Lcom_connectsdk_service_capability_listeners_ResponseListener_Handler ()
	{
		if (cb_previous_Lcom_connectsdk_service_capability_listeners_ResponseListener_ == null)
			cb_previous_Lcom_connectsdk_service_capability_listeners_ResponseListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Previous_Lcom_connectsdk_service_capability_listeners_ResponseListener_);
		return cb_previous_Lcom_connectsdk_service_capability_listeners_ResponseListener_;
	}

	/// <summary>
	/// Java calls this when previous runs on a managed subclass.
	/// </summary>
	static void n_Previous_Lcom_connectsdk_service_capability_listeners_ResponseListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
	{
		global::Com.Connectsdk.Service.DLNAService __this = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.DLNAService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		global::Com.Connectsdk.Service.Capability.Listeners.IResponseListener listener = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.Capability.Listeners.IResponseListener> (native_listener, JniHandleOwnership.DoNotTransfer);
		// Runs the managed Previous override.
		__this.Previous (listener);
	}
#pragma warning restore 0169

	// Metadata.xml XPath method reference: path="/api/package[@name='com.connectsdk.service']/class[@name='DLNAService']/method[@name='previous' and count(parameter)=1 and parameter[1][@type='com.connectsdk.service.capability.listeners.ResponseListener']]"
	[Register ("previous", "(Lcom/connectsdk/service/capability/listeners/ResponseListener;)V", "GetPrevious_Lcom_connectsdk_service_capability_listeners_ResponseListener_Handler")]
	public virtual unsafe void Previous (global::Com.Connectsdk.Service.Capability.Listeners.IResponseListener listener)
	{
		// Signature: one ResponseListener and a void result.
		const string __id = "previous.(Lcom/connectsdk/service/capability/listeners/ResponseListener;)V";
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
			// Virtual void call into Java previous.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		} finally {
			global::System.GC.KeepAlive (listener);
		}
	}

	/// <summary>
	/// Delegate cache for resubscribeServices, which takes no arguments.
	/// </summary>
	static Delegate cb_resubscribeServices;
#pragma warning disable 0169
	/// <summary>
	/// Supplies the delegate when a subclass overrides ResubscribeServices.
	/// </summary>
	static Delegate GetResubscribeServicesHandler ()
	{
		// Action<IntPtr, IntPtr> covers just env and this, since nothing else is passed.
		if (cb_resubscribeServices == null)
			cb_resubscribeServices = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_ResubscribeServices);
		return cb_resubscribeServices;
	}

	/// <summary>
	/// Java calls this when resubscribeServices runs on a managed subclass.
	/// </summary>
	static void n_ResubscribeServices (IntPtr jnienv, IntPtr native__this)
	{
		global::Com.Connectsdk.Service.DLNAService __this = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.DLNAService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		// Runs the managed override; there is nothing to wrap besides `this`.
		__this.ResubscribeServices ();
	}
#pragma warning restore 0169

	// Metadata.xml XPath method reference: path="/api/package[@name='com.connectsdk.service']/class[@name='DLNAService']/method[@name='resubscribeServices' and count(parameter)=0]"
	[Register ("resubscribeServices", "()V", "GetResubscribeServicesHandler")]
	public virtual unsafe void ResubscribeServices ()
	{
		// Signature "()V": no arguments and no result.
		const string __id = "resubscribeServices.()V";
		// With no arguments there are no references to release and no wrappers to keep alive, so
		// no try/finally is needed.
		_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
	}

	/// <summary>
	/// Delegate cache for the rewind override path.
	/// </summary>
	static Delegate cb_rewind_Lcom_connectsdk_service_capability_listeners_ResponseListener_;
#pragma warning disable 0169
	/// <summary>
	/// Named in Rewind's Register attribute.
	/// </summary>
	static Delegate GetRewind_Lcom_connectsdk_service_capability_listeners_ResponseListener_Handler ()
	{
		if (cb_rewind_Lcom_connectsdk_service_capability_listeners_ResponseListener_ == null)
			cb_rewind_Lcom_connectsdk_service_capability_listeners_ResponseListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Rewind_Lcom_connectsdk_service_capability_listeners_ResponseListener_);
		return cb_rewind_Lcom_connectsdk_service_capability_listeners_ResponseListener_;
	}

	/// <summary>
	/// Java calls this when rewind runs on a managed subclass.
	/// </summary>
	static void n_Rewind_Lcom_connectsdk_service_capability_listeners_ResponseListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
	{
		global::Com.Connectsdk.Service.DLNAService __this = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.DLNAService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		global::Com.Connectsdk.Service.Capability.Listeners.IResponseListener listener = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.Capability.Listeners.IResponseListener> (native_listener, JniHandleOwnership.DoNotTransfer);
		// Runs the managed Rewind override.
		__this.Rewind (listener);
	}
#pragma warning restore 0169

	// Metadata.xml XPath method reference: path="/api/package[@name='com.connectsdk.service']/class[@name='DLNAService']/method[@name='rewind' and count(parameter)=1 and parameter[1][@type='com.connectsdk.service.capability.listeners.ResponseListener']]"
	[Register ("rewind", "(Lcom/connectsdk/service/capability/listeners/ResponseListener;)V", "GetRewind_Lcom_connectsdk_service_capability_listeners_ResponseListener_Handler")]
	public virtual unsafe void Rewind (global::Com.Connectsdk.Service.Capability.Listeners.IResponseListener listener)
	{
		// Signature: one ResponseListener and a void result.
		const string __id = "rewind.(Lcom/connectsdk/service/capability/listeners/ResponseListener;)V";
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
			// Virtual void call into Java rewind.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		} finally {
			global::System.GC.KeepAlive (listener);
		}
	}

	/// <summary>
	/// Delegate cache for the protected Seek(unit, target, listener) overload. The public long
	/// overload has its own cache.
	/// </summary>
	static Delegate cb_seek_Ljava_lang_String_Ljava_lang_String_Lcom_connectsdk_service_capability_listeners_ResponseListener_;
#pragma warning disable 0169
	/// <summary>
	/// Handler for the two-string seek. JNI tells it apart from the long-based seek by signature.
	/// </summary>
	static Delegate GetSeek_Ljava_lang_String_Ljava_lang_String_Lcom_connectsdk_service_capability_listeners_ResponseListener_Handler ()
	{
		if (cb_seek_Ljava_lang_String_Ljava_lang_String_Lcom_connectsdk_service_capability_listeners_ResponseListener_ == null)
			cb_seek_Ljava_lang_String_Ljava_lang_String_Lcom_connectsdk_service_capability_listeners_ResponseListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_Seek_Ljava_lang_String_Ljava_lang_String_Lcom_connectsdk_service_capability_listeners_ResponseListener_);
		return cb_seek_Ljava_lang_String_Ljava_lang_String_Lcom_connectsdk_service_capability_listeners_ResponseListener_;
	}

	/// <summary>
	/// Java-to-managed path for the string form of Seek.
	/// </summary>
	static void n_Seek_Ljava_lang_String_Ljava_lang_String_Lcom_connectsdk_service_capability_listeners_ResponseListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_unit, IntPtr native_target, IntPtr native_listener)
	{
		global::Com.Connectsdk.Service.DLNAService __this = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.DLNAService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		// unit and target arrive as Java strings and are copied; their meaning is defined by the
		// Java seek method.
		string unit = JNIEnv.GetString (native_unit, JniHandleOwnership.DoNotTransfer);
		string target = JNIEnv.GetString (native_target, JniHandleOwnership.DoNotTransfer);
		global::Com.Connectsdk.Service.Capability.Listeners.IResponseListener listener = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.Capability.Listeners.IResponseListener> (native_listener, JniHandleOwnership.DoNotTransfer);
		// Resolves to the protected (string, string, listener) overload.
		__this.Seek (unit, target, listener);
	}
#pragma warning restore 0169

	// Metadata.xml XPath method reference: path="/api/package[@name='com.connectsdk.service']/class[@name='DLNAService']/method[@name='seek' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='com.connectsdk.service.capability.listeners.ResponseListener']]"
	[Register ("seek", "(Ljava/lang/String;Ljava/lang/String;Lcom/connectsdk/service/capability/listeners/ResponseListener;)V", "GetSeek_Ljava_lang_String_Ljava_lang_String_Lcom_connectsdk_service_capability_listeners_ResponseListener_Handler")]
	protected virtual unsafe void Seek (string unit, string target, global::Com.Connectsdk.Service.Capability.Listeners.IResponseListener listener)
	{
		// Signature: two Strings and a ResponseListener, returning void.
		const string __id = "seek.(Ljava/lang/String;Ljava/lang/String;Lcom/connectsdk/service/capability/listeners/ResponseListener;)V";
		// Two Java strings are created before the try block so finally can release them.
		var native_unit = JNIEnv.NewString (unit);
		var native_target = JNIEnv.NewString (target);
		// Protects the cleanup of both string references.
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [3];
			__args [0] = new JniArgumentValue (native_unit);
			__args [1] = new JniArgumentValue (native_target);
			__args [2] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
			// Void virtual call; the outcome goes to the listener.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		} finally {
			// Releases both local string references.
			JNIEnv.DeleteLocalRef (native_unit);
			JNIEnv.DeleteLocalRef (native_target);
			global::System.GC.KeepAlive (listener);
		}
	}

	/// <summary>
	/// Delegate cache for the public Seek(long, listener) overload.
	/// </summary>
	static Delegate cb_seek_JLcom_connectsdk_service_capability_listeners_ResponseListener_;
#pragma warning disable 0169
	/// <summary>
	/// Named in the long Seek's Register attribute.
	/// </summary>
	static Delegate GetSeek_JLcom_connectsdk_service_capability_listeners_ResponseListener_Handler ()
	{
		if (cb_seek_JLcom_connectsdk_service_capability_listeners_ResponseListener_ == null)
			cb_seek_JLcom_connectsdk_service_capability_listeners_ResponseListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, long, IntPtr>) n_Seek_JLcom_connectsdk_service_capability_listeners_ResponseListener_);
		return cb_seek_JLcom_connectsdk_service_capability_listeners_ResponseListener_;
	}

	/// <summary>
	/// Java passes position as a 64-bit value directly.
	/// </summary>
	static void n_Seek_JLcom_connectsdk_service_capability_listeners_ResponseListener_ (IntPtr jnienv, IntPtr native__this, long position, IntPtr native_listener)
	{
		global::Com.Connectsdk.Service.DLNAService __this = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.DLNAService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		global::Com.Connectsdk.Service.Capability.Listeners.IResponseListener listener = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.Capability.Listeners.IResponseListener> (native_listener, JniHandleOwnership.DoNotTransfer);
		// Resolves to the (long, listener) overload.
		__this.Seek (position, listener);
	}
#pragma warning restore 0169

	// Metadata.xml XPath method reference: path="/api/package[@name='com.connectsdk.service']/class[@name='DLNAService']/method[@name='seek' and count(parameter)=2 and parameter[1][@type='long'] and parameter[2][@type='com.connectsdk.service.capability.listeners.ResponseListener']]"
	[Register ("seek", "(JLcom/connectsdk/service/capability/listeners/ResponseListener;)V", "GetSeek_JLcom_connectsdk_service_capability_listeners_ResponseListener_Handler")]
	public virtual unsafe void Seek (long position, global::Com.Connectsdk.Service.Capability.Listeners.IResponseListener listener)
	{
		// Signature "(J...)V": a long position first, then the listener.
		const string __id = "seek.(JLcom/connectsdk/service/capability/listeners/ResponseListener;)V";
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			// position is stored by value; its unit is whatever the Java seek(long) expects.
			__args [0] = new JniArgumentValue (position);
			__args [1] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
			// Void call into Java seek.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		} finally {
			global::System.GC.KeepAlive (listener);
		}
	}

	/// <summary>
	/// Delegate cache for setMute. The "Z" marks its boolean parameter.
	/// </summary>
	static Delegate cb_setMute_ZLcom_connectsdk_service_capability_listeners_ResponseListener_;
#pragma warning disable 0169
	/// <summary>
	/// Supplies the delegate when a subclass overrides SetMute.
	/// </summary>
	static Delegate GetSetMute_ZLcom_connectsdk_service_capability_listeners_ResponseListener_Handler ()
	{
		if (cb_setMute_ZLcom_connectsdk_service_capability_listeners_ResponseListener_ == null)
			cb_setMute_ZLcom_connectsdk_service_capability_listeners_ResponseListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool, IntPtr>) n_SetMute_ZLcom_connectsdk_service_capability_listeners_ResponseListener_);
		return cb_setMute_ZLcom_connectsdk_service_capability_listeners_ResponseListener_;
	}

	/// <summary>
	/// Java passes isMute as a JNI boolean, presented here as a managed bool.
	/// </summary>
	static void n_SetMute_ZLcom_connectsdk_service_capability_listeners_ResponseListener_ (IntPtr jnienv, IntPtr native__this, bool isMute, IntPtr native_listener)
	{
		global::Com.Connectsdk.Service.DLNAService __this = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.DLNAService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		global::Com.Connectsdk.Service.Capability.Listeners.IResponseListener listener = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.Capability.Listeners.IResponseListener> (native_listener, JniHandleOwnership.DoNotTransfer);
		// Runs the managed SetMute override.
		__this.SetMute (isMute, listener);
	}
#pragma warning restore 0169

	// Metadata.xml XPath method reference: path="/api/package[@name='com.connectsdk.service']/class[@name='DLNAService']/method[@name='setMute' and count(parameter)=2 and parameter[1][@type='boolean'] and parameter[2][@type='com.connectsdk.service.capability.listeners.ResponseListener']]"
	[Register ("setMute", "(ZLcom/connectsdk/service/capability/listeners/ResponseListener;)V", "GetSetMute_ZLcom_connectsdk_service_capability_listeners_ResponseListener_Handler")]
	public virtual unsafe void SetMute (bool isMute, global::Com.Connectsdk.Service.Capability.Listeners.IResponseListener listener)
	{
		// Signature: boolean, ResponseListener, returning void.
		const string __id = "setMute.(ZLcom/connectsdk/service/capability/listeners/ResponseListener;)V";
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			// true requests mute and false requests unmute, passed by value.
			__args [0] = new JniArgumentValue (isMute);
			__args [1] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
			// The result is reported through the listener.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		} finally {
			global::System.GC.KeepAlive (listener);
		}
	}

	/// <summary>
	/// Delegate cache for setPlayMode.
	/// </summary>
	static Delegate cb_setPlayMode_Lcom_connectsdk_service_capability_PlaylistControl_PlayMode_Lcom_connectsdk_service_capability_listeners_ResponseListener_;
#pragma warning disable 0169
	/// <summary>
	/// Named in SetPlayMode's Register attribute.
	/// </summary>
	static Delegate GetSetPlayMode_Lcom_connectsdk_service_capability_PlaylistControl_PlayMode_Lcom_connectsdk_service_capability_listeners_ResponseListener_Handler ()
	{
		if (cb_setPlayMode_Lcom_connectsdk_service_capability_PlaylistControl_PlayMode_Lcom_connectsdk_service_capability_listeners_ResponseListener_ == null)
			cb_setPlayMode_Lcom_connectsdk_service_capability_PlaylistControl_PlayMode_Lcom_connectsdk_service_capability_listeners_ResponseListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetPlayMode_Lcom_connectsdk_service_capability_PlaylistControl_PlayMode_Lcom_connectsdk_service_capability_listeners_ResponseListener_);
		return cb_setPlayMode_Lcom_connectsdk_service_capability_PlaylistControl_PlayMode_Lcom_connectsdk_service_capability_listeners_ResponseListener_;
	}

	/// <summary>
	/// Java-to-managed path for SetPlayMode.
	/// </summary>
	static void n_SetPlayMode_Lcom_connectsdk_service_capability_PlaylistControl_PlayMode_Lcom_connectsdk_service_capability_listeners_ResponseListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_playMode, IntPtr native_listener)
	{
		global::Com.Connectsdk.Service.DLNAService __this = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.DLNAService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		// PlaylistControl$PlayMode is a Java object type, so the mode is wrapped from a handle
		// rather than read as a number.
		global::Com.Connectsdk.Service.Capability.PlaylistControlPlayMode playMode = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.Capability.PlaylistControlPlayMode> (native_playMode, JniHandleOwnership.DoNotTransfer);
		global::Com.Connectsdk.Service.Capability.Listeners.IResponseListener listener = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.Capability.Listeners.IResponseListener> (native_listener, JniHandleOwnership.DoNotTransfer);
		// Forwards the mode and listener to the managed override.
		__this.SetPlayMode (playMode, listener);
	}
#pragma warning restore 0169

	// Metadata.xml XPath method reference: path="/api/package[@name='com.connectsdk.service']/class[@name='DLNAService']/method[@name='setPlayMode' and count(parameter)=2 and parameter[1][@type='com.connectsdk.service.capability.PlaylistControl.PlayMode'] and parameter[2][@type='com.connectsdk.service.capability.listeners.ResponseListener']]"
	[Register ("setPlayMode", "(Lcom/connectsdk/service/capability/PlaylistControl$PlayMode;Lcom/connectsdk/service/capability/listeners/ResponseListener;)V", "GetSetPlayMode_Lcom_connectsdk_service_capability_PlaylistControl_PlayMode_Lcom_connectsdk_service_capability_listeners_ResponseListener_Handler")]
	public virtual unsafe void SetPlayMode (global::Com.Connectsdk.Service.Capability.PlaylistControlPlayMode playMode, global::Com.Connectsdk.Service.Capability.Listeners.IResponseListener listener)
	{
		// Signature: PlayMode, ResponseListener, returning void.
		const string __id = "setPlayMode.(Lcom/connectsdk/service/capability/PlaylistControl$PlayMode;Lcom/connectsdk/service/capability/listeners/ResponseListener;)V";
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			// A null playMode is sent to Java as null.
			__args [0] = new JniArgumentValue ((playMode == null) ? IntPtr.Zero : ((global::Java.Lang.Object) playMode).Handle);
			__args [1] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
			// Void virtual call into Java setPlayMode.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		} finally {
			// The mode wrapper and the listener wrapper both stay alive through the call.
			global::System.GC.KeepAlive (playMode);
			global::System.GC.KeepAlive (listener);
		}
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.connectsdk.service']/class[@name='DLNAService']/method[@name='setProtectedFieldValue' and count(parameter)=4 and parameter[1][@type='java.lang.Class&lt;T&gt;'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='T'] and parameter[4][@type='java.lang.Object']]"
	[Register ("setProtectedFieldValue", "(Ljava/lang/Class;Ljava/lang/String;Ljava/lang/Object;Ljava/lang/Object;)V", "")]
	[global::Java.Interop.JavaTypeParameters (new string [] {"T"})]
	public static unsafe void SetProtectedFieldValue (global::Java.Lang.Class clazz, string fieldName, global::Java.Lang.Object @object, global::Java.Lang.Object newValue)
	{
		// Static Java method declared with a type parameter T. In the signature, T is replaced by
		// java.lang.Object for the third parameter, and Class<T> becomes plain Class.
		const string __id = "setProtectedFieldValue.(Ljava/lang/Class;Ljava/lang/String;Ljava/lang/Object;Ljava/lang/Object;)V";
		// The field name goes to Java as a new local string reference.
		var native_fieldName = JNIEnv.NewString (fieldName);
		// Unlike the other object arguments, @object gets its own new local reference here, which
		// finally deletes.
		var native_object = JNIEnv.ToLocalJniHandle (@object);
		try {
			// Four slots: class, field name, target object, new value.
			JniArgumentValue* __args = stackalloc JniArgumentValue [4];
			// The Class argument goes by its existing handle.
			__args [0] = new JniArgumentValue ((clazz == null) ? IntPtr.Zero : ((global::Java.Lang.Object) clazz).Handle);
			__args [1] = new JniArgumentValue (native_fieldName);
			// Slot 2 holds the local reference created above for @object.
			__args [2] = new JniArgumentValue (native_object);
			__args [3] = new JniArgumentValue ((newValue == null) ? IntPtr.Zero : ((global::Java.Lang.Object) newValue).Handle);
			// Static void call with no instance, resolved through StaticMethods.
			_members.StaticMethods.InvokeVoidMethod (__id, __args);
		} finally {
			// Frees the field-name string and the local reference made for @object.
			JNIEnv.DeleteLocalRef (native_fieldName);
			JNIEnv.DeleteLocalRef (native_object);
			global::System.GC.KeepAlive (clazz);
			// Keeps the object wrappers alive until the static call has returned.
			global::System.GC.KeepAlive (@object);
			global::System.GC.KeepAlive (newValue);
		}
	}

	/// <summary>
	/// Delegate cache for setVolume. The "F" marks its float parameter.
	/// </summary>
	static Delegate cb_setVolume_FLcom_connectsdk_service_capability_listeners_ResponseListener_;
#pragma warning disable 0169
	/// <summary>
	/// Named in SetVolume's Register attribute.
	/// </summary>
	static Delegate GetSetVolume_FLcom_connectsdk_service_capability_listeners_ResponseListener_Handler ()
	{
		// The float travels by value in the Action type.
		if (cb_setVolume_FLcom_connectsdk_service_capability_listeners_ResponseListener_ == null)
			cb_setVolume_FLcom_connectsdk_service_capability_listeners_ResponseListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, float, IntPtr>) n_SetVolume_FLcom_connectsdk_service_capability_listeners_ResponseListener_);
		return cb_setVolume_FLcom_connectsdk_service_capability_listeners_ResponseListener_;
	}

	/// <summary>
	/// Java passes the volume as a 32-bit float.
	/// </summary>
	static void n_SetVolume_FLcom_connectsdk_service_capability_listeners_ResponseListener_ (IntPtr jnienv, IntPtr native__this, float volume, IntPtr native_listener)
	{
		global::Com.Connectsdk.Service.DLNAService __this = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.DLNAService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		global::Com.Connectsdk.Service.Capability.Listeners.IResponseListener listener = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.Capability.Listeners.IResponseListener> (native_listener, JniHandleOwnership.DoNotTransfer);
		// Runs the managed SetVolume override.
		__this.SetVolume (volume, listener);
	}
#pragma warning restore 0169

	// Metadata.xml XPath method reference: path="/api/package[@name='com.connectsdk.service']/class[@name='DLNAService']/method[@name='setVolume' and count(parameter)=2 and parameter[1][@type='float'] and parameter[2][@type='com.connectsdk.service.capability.listeners.ResponseListener']]"
	[Register ("setVolume", "(FLcom/connectsdk/service/capability/listeners/ResponseListener;)V", "GetSetVolume_FLcom_connectsdk_service_capability_listeners_ResponseListener_Handler")]
	public virtual unsafe void SetVolume (float volume, global::Com.Connectsdk.Service.Capability.Listeners.IResponseListener listener)
	{
		// Signature: float, ResponseListener, returning void.
		const string __id = "setVolume.(FLcom/connectsdk/service/capability/listeners/ResponseListener;)V";
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			// The float is stored by value. Range checks are left to the Java setVolume.
			__args [0] = new JniArgumentValue (volume);
			__args [1] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
			// Void call; completion goes to the listener.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		} finally {
			global::System.GC.KeepAlive (listener);
		}
	}

	/// <summary>
	/// Delegate cache for the stop override path.
	/// </summary>
	static Delegate cb_stop_Lcom_connectsdk_service_capability_listeners_ResponseListener_;
#pragma warning disable 0169
	/// <summary>
	/// Named in Stop's Register attribute.
	/// </summary>
	static Delegate GetStop_Lcom_connectsdk_service_capability_listeners_ResponseListener_Handler ()
	{
		if (cb_stop_Lcom_connectsdk_service_capability_listeners_ResponseListener_ == null)
			cb_stop_Lcom_connectsdk_service_capability_listeners_ResponseListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Stop_Lcom_connectsdk_service_capability_listeners_ResponseListener_);
		return cb_stop_Lcom_connectsdk_service_capability_listeners_ResponseListener_;
	}

	/// <summary>
	/// Java calls this when stop runs on a managed subclass.
	/// </summary>
	static void n_Stop_Lcom_connectsdk_service_capability_listeners_ResponseListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
	{
		global::Com.Connectsdk.Service.DLNAService __this = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.DLNAService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		global::Com.Connectsdk.Service.Capability.Listeners.IResponseListener listener = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.Capability.Listeners.IResponseListener> (native_listener, JniHandleOwnership.DoNotTransfer);
		// Runs the managed Stop override.
		__this.Stop (listener);
	}
#pragma warning restore 0169

	// Metadata.xml XPath method reference: path="/api/package[@name='com.connectsdk.service']/class[@name='DLNAService']/method[@name='stop' and count(parameter)=1 and parameter[1][@type='com.connectsdk.service.capability.listeners.ResponseListener']]"
	[Register ("stop", "(Lcom/connectsdk/service/capability/listeners/ResponseListener;)V", "GetStop_Lcom_connectsdk_service_capability_listeners_ResponseListener_Handler")]
	public virtual unsafe void Stop (global::Com.Connectsdk.Service.Capability.Listeners.IResponseListener listener)
	{
		// Signature: one ResponseListener and a void result.
		const string __id = "stop.(Lcom/connectsdk/service/capability/listeners/ResponseListener;)V";
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
			// Virtual void call into Java stop.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		} finally {
			global::System.GC.KeepAlive (listener);
		}
	}

	/// <summary>
	/// Delegate cache for subscribeMediaInfo, which returns a subscription object.
	/// </summary>
	static Delegate cb_subscribeMediaInfo_Lcom_connectsdk_service_capability_MediaPlayer_MediaInfoListener_;
#pragma warning disable 0169
	/// <summary>
	/// Named in SubscribeMediaInfo's Register attribute. It uses Func rather than Action because a
	/// value is returned.
	/// </summary>
	static Delegate GetSubscribeMediaInfo_Lcom_connectsdk_service_capability_MediaPlayer_MediaInfoListener_Handler ()
	{
		// Func<IntPtr, IntPtr, IntPtr, IntPtr>: env, this, listener, and the returned subscription
		// handle.
		if (cb_subscribeMediaInfo_Lcom_connectsdk_service_capability_MediaPlayer_MediaInfoListener_ == null)
			cb_subscribeMediaInfo_Lcom_connectsdk_service_capability_MediaPlayer_MediaInfoListener_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SubscribeMediaInfo_Lcom_connectsdk_service_capability_MediaPlayer_MediaInfoListener_);
		return cb_subscribeMediaInfo_Lcom_connectsdk_service_capability_MediaPlayer_MediaInfoListener_;
	}

	/// <summary>
	/// Java-to-managed path for SubscribeMediaInfo.
	/// </summary>
	static IntPtr n_SubscribeMediaInfo_Lcom_connectsdk_service_capability_MediaPlayer_MediaInfoListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
	{
		global::Com.Connectsdk.Service.DLNAService __this = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.DLNAService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		global::Com.Connectsdk.Service.Capability.IMediaPlayerMediaInfoListener listener = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.Capability.IMediaPlayerMediaInfoListener> (native_listener, JniHandleOwnership.DoNotTransfer);
		// The override's subscription is returned to Java as a new local reference; a null
		// subscription becomes null.
		return JNIEnv.ToLocalJniHandle (__this.SubscribeMediaInfo (listener));
	}
#pragma warning restore 0169

	// Metadata.xml XPath method reference: path="/api/package[@name='com.connectsdk.service']/class[@name='DLNAService']/method[@name='subscribeMediaInfo' and count(parameter)=1 and parameter[1][@type='com.connectsdk.service.capability.MediaPlayer.MediaInfoListener']]"
	[Register ("subscribeMediaInfo", "(Lcom/connectsdk/service/capability/MediaPlayer$MediaInfoListener;)Lcom/connectsdk/service/command/ServiceSubscription;", "GetSubscribeMediaInfo_Lcom_connectsdk_service_capability_MediaPlayer_MediaInfoListener_Handler")]
	public virtual unsafe global::Com.Connectsdk.Service.Command.IServiceSubscription SubscribeMediaInfo (global::Com.Connectsdk.Service.Capability.IMediaPlayerMediaInfoListener listener)
	{
		// Signature: one MediaInfoListener, returning command.ServiceSubscription.
		const string __id = "subscribeMediaInfo.(Lcom/connectsdk/service/capability/MediaPlayer$MediaInfoListener;)Lcom/connectsdk/service/command/ServiceSubscription;";
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
			// Object-returning virtual call; the updates themselves go to the listener.
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			// Wraps the returned subscription and takes over its reference. Callers keep this
			// object to manage the subscription later.
			return global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.Command.IServiceSubscription> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		} finally {
			// The listener wrapper stays alive through the call.
			global::System.GC.KeepAlive (listener);
		}
	}

	/// <summary>
	/// Delegate cache for subscribeMute.
	/// </summary>
	static Delegate cb_subscribeMute_Lcom_connectsdk_service_capability_VolumeControl_MuteListener_;
#pragma warning disable 0169
	/// <summary>
	/// Named in SubscribeMute's Register attribute.
	/// </summary>
	static Delegate GetSubscribeMute_Lcom_connectsdk_service_capability_VolumeControl_MuteListener_Handler ()
	{
		if (cb_subscribeMute_Lcom_connectsdk_service_capability_VolumeControl_MuteListener_ == null)
			cb_subscribeMute_Lcom_connectsdk_service_capability_VolumeControl_MuteListener_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SubscribeMute_Lcom_connectsdk_service_capability_VolumeControl_MuteListener_);
		return cb_subscribeMute_Lcom_connectsdk_service_capability_VolumeControl_MuteListener_;
	}

	/// <summary>
	/// Java-to-managed path for SubscribeMute.
	/// </summary>
	static IntPtr n_SubscribeMute_Lcom_connectsdk_service_capability_VolumeControl_MuteListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
	{
		global::Com.Connectsdk.Service.DLNAService __this = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.DLNAService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		global::Com.Connectsdk.Service.Capability.IVolumeControlMuteListener listener = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.Capability.IVolumeControlMuteListener> (native_listener, JniHandleOwnership.DoNotTransfer);
		// Returns the override's subscription to Java as a local reference.
		return JNIEnv.ToLocalJniHandle (__this.SubscribeMute (listener));
	}
#pragma warning restore 0169

	// Metadata.xml XPath method reference: path="/api/package[@name='com.connectsdk.service']/class[@name='DLNAService']/method[@name='subscribeMute' and count(parameter)=1 and parameter[1][@type='com.connectsdk.service.capability.VolumeControl.MuteListener']]"
	[Register ("subscribeMute", "(Lcom/connectsdk/service/capability/VolumeControl$MuteListener;)Lcom/connectsdk/service/command/ServiceSubscription;", "GetSubscribeMute_Lcom_connectsdk_service_capability_VolumeControl_MuteListener_Handler")]
	public virtual unsafe global::Com.Connectsdk.Service.Command.IServiceSubscription SubscribeMute (global::Com.Connectsdk.Service.Capability.IVolumeControlMuteListener listener)
	{
		// Signature: MuteListener in, ServiceSubscription out.
		const string __id = "subscribeMute.(Lcom/connectsdk/service/capability/VolumeControl$MuteListener;)Lcom/connectsdk/service/command/ServiceSubscription;";
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
			// Object-returning call into Java subscribeMute.
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			// Takes over the subscription reference and wraps it as IServiceSubscription.
			return global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.Command.IServiceSubscription> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		} finally {
			global::System.GC.KeepAlive (listener);
		}
	}

	/// <summary>
	/// Delegate cache for subscribePlayState.
	/// </summary>
	static Delegate cb_subscribePlayState_Lcom_connectsdk_service_capability_MediaControl_PlayStateListener_;
#pragma warning disable 0169
	/// <summary>
	/// Named in SubscribePlayState's Register attribute.
	/// </summary>
	static Delegate GetSubscribePlayState_Lcom_connectsdk_service_capability_MediaControl_PlayStateListener_Handler ()
	{
		if (cb_subscribePlayState_Lcom_connectsdk_service_capability_MediaControl_PlayStateListener_ == null)
			cb_subscribePlayState_Lcom_connectsdk_service_capability_MediaControl_PlayStateListener_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SubscribePlayState_Lcom_connectsdk_service_capability_MediaControl_PlayStateListener_);
		return cb_subscribePlayState_Lcom_connectsdk_service_capability_MediaControl_PlayStateListener_;
	}

	/// <summary>
	/// Java-to-managed path for SubscribePlayState.
	/// </summary>
	static IntPtr n_SubscribePlayState_Lcom_connectsdk_service_capability_MediaControl_PlayStateListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
	{
		global::Com.Connectsdk.Service.DLNAService __this = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.DLNAService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		global::Com.Connectsdk.Service.Capability.IMediaControlPlayStateListener listener = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.Capability.IMediaControlPlayStateListener> (native_listener, JniHandleOwnership.DoNotTransfer);
		// Hands the override's subscription back to Java.
		return JNIEnv.ToLocalJniHandle (__this.SubscribePlayState (listener));
	}
#pragma warning restore 0169

	// Metadata.xml XPath method reference: path="/api/package[@name='com.connectsdk.service']/class[@name='DLNAService']/method[@name='subscribePlayState' and count(parameter)=1 and parameter[1][@type='com.connectsdk.service.capability.MediaControl.PlayStateListener']]"
	[Register ("subscribePlayState", "(Lcom/connectsdk/service/capability/MediaControl$PlayStateListener;)Lcom/connectsdk/service/command/ServiceSubscription;", "GetSubscribePlayState_Lcom_connectsdk_service_capability_MediaControl_PlayStateListener_Handler")]
	public virtual unsafe global::Com.Connectsdk.Service.Command.IServiceSubscription SubscribePlayState (global::Com.Connectsdk.Service.Capability.IMediaControlPlayStateListener listener)
	{
		// Signature: PlayStateListener in, ServiceSubscription out.
		const string __id = "subscribePlayState.(Lcom/connectsdk/service/capability/MediaControl$PlayStateListener;)Lcom/connectsdk/service/command/ServiceSubscription;";
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
			// Object-returning call into Java subscribePlayState.
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			// Wraps the returned subscription and takes over its reference.
			return global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.Command.IServiceSubscription> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		} finally {
			global::System.GC.KeepAlive (listener);
		}
	}

	/// <summary>
	/// Delegate cache for subscribeServices, which has no arguments.
	/// </summary>
	static Delegate cb_subscribeServices;
#pragma warning disable 0169
	/// <summary>
	/// Named in SubscribeServices's Register attribute.
	/// </summary>
	static Delegate GetSubscribeServicesHandler ()
	{
		if (cb_subscribeServices == null)
			cb_subscribeServices = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_SubscribeServices);
		return cb_subscribeServices;
	}

	/// <summary>
	/// Java calls this when subscribeServices runs on a managed subclass.
	/// </summary>
	static void n_SubscribeServices (IntPtr jnienv, IntPtr native__this)
	{
		global::Com.Connectsdk.Service.DLNAService __this = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.DLNAService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		// Runs the managed override with no further arguments.
		__this.SubscribeServices ();
	}
#pragma warning restore 0169

	// Metadata.xml XPath method reference: path="/api/package[@name='com.connectsdk.service']/class[@name='DLNAService']/method[@name='subscribeServices' and count(parameter)=0]"
	[Register ("subscribeServices", "()V", "GetSubscribeServicesHandler")]
	public virtual unsafe void SubscribeServices ()
	{
		// Signature "()V": no arguments and no result.
		const string __id = "subscribeServices.()V";
		// Nothing to marshal or release, so no try/finally is needed.
		_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
	}

	/// <summary>
	/// Delegate cache for subscribeVolume.
	/// </summary>
	static Delegate cb_subscribeVolume_Lcom_connectsdk_service_capability_VolumeControl_VolumeListener_;
#pragma warning disable 0169
	/// <summary>
	/// Named in SubscribeVolume's Register attribute.
	/// </summary>
	static Delegate GetSubscribeVolume_Lcom_connectsdk_service_capability_VolumeControl_VolumeListener_Handler ()
	{
		if (cb_subscribeVolume_Lcom_connectsdk_service_capability_VolumeControl_VolumeListener_ == null)
			cb_subscribeVolume_Lcom_connectsdk_service_capability_VolumeControl_VolumeListener_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SubscribeVolume_Lcom_connectsdk_service_capability_VolumeControl_VolumeListener_);
		return cb_subscribeVolume_Lcom_connectsdk_service_capability_VolumeControl_VolumeListener_;
	}

	/// <summary>
	/// Java-to-managed path for SubscribeVolume.
	/// </summary>
	static IntPtr n_SubscribeVolume_Lcom_connectsdk_service_capability_VolumeControl_VolumeListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
	{
		global::Com.Connectsdk.Service.DLNAService __this = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.DLNAService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		global::Com.Connectsdk.Service.Capability.IVolumeControlVolumeListener listener = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.Capability.IVolumeControlVolumeListener> (native_listener, JniHandleOwnership.DoNotTransfer);
		// Returns the override's subscription to Java as a local reference.
		return JNIEnv.ToLocalJniHandle (__this.SubscribeVolume (listener));
	}
#pragma warning restore 0169

	// Metadata.xml XPath method reference: path="/api/package[@name='com.connectsdk.service']/class[@name='DLNAService']/method[@name='subscribeVolume' and count(parameter)=1 and parameter[1][@type='com.connectsdk.service.capability.VolumeControl.VolumeListener']]"
	[Register ("subscribeVolume", "(Lcom/connectsdk/service/capability/VolumeControl$VolumeListener;)Lcom/connectsdk/service/command/ServiceSubscription;", "GetSubscribeVolume_Lcom_connectsdk_service_capability_VolumeControl_VolumeListener_Handler")]
	public virtual unsafe global::Com.Connectsdk.Service.Command.IServiceSubscription SubscribeVolume (global::Com.Connectsdk.Service.Capability.IVolumeControlVolumeListener listener)
	{
		// Signature: VolumeListener in, ServiceSubscription out.
		const string __id = "subscribeVolume.(Lcom/connectsdk/service/capability/VolumeControl$VolumeListener;)Lcom/connectsdk/service/command/ServiceSubscription;";
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
			// Object-returning call into Java subscribeVolume.
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			// Wraps the subscription and takes over its reference.
			return global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.Command.IServiceSubscription> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		} finally {
			global::System.GC.KeepAlive (listener);
		}
	}

	/// <summary>
	/// Delegate cache for unsubscribeServices, which has no arguments.
	/// </summary>
	static Delegate cb_unsubscribeServices;
#pragma warning disable 0169
	/// <summary>
	/// Named in UnsubscribeServices's Register attribute.
	/// </summary>
	static Delegate GetUnsubscribeServicesHandler ()
	{
		if (cb_unsubscribeServices == null)
			cb_unsubscribeServices = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_UnsubscribeServices);
		return cb_unsubscribeServices;
	}

	/// <summary>
	/// Java calls this when unsubscribeServices runs on a managed subclass.
	/// </summary>
	static void n_UnsubscribeServices (IntPtr jnienv, IntPtr native__this)
	{
		global::Com.Connectsdk.Service.DLNAService __this = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.DLNAService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		// Runs the managed override.
		__this.UnsubscribeServices ();
	}
#pragma warning restore 0169

	// Metadata.xml XPath method reference: path="/api/package[@name='com.connectsdk.service']/class[@name='DLNAService']/method[@name='unsubscribeServices' and count(parameter)=0]"
	[Register ("unsubscribeServices", "()V", "GetUnsubscribeServicesHandler")]
	public virtual unsafe void UnsubscribeServices ()
	{
		// Signature "()V": no arguments and no result.
		const string __id = "unsubscribeServices.()V";
		// Void virtual call with a null argument array.
		_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
	}

	/// <summary>
	/// Delegate cache for the volumeDown override path.
	/// </summary>
	static Delegate cb_volumeDown_Lcom_connectsdk_service_capability_listeners_ResponseListener_;
#pragma warning disable 0169
	/// <summary>
	/// Named in VolumeDown's Register attribute.
	/// </summary>
	static Delegate GetVolumeDown_Lcom_connectsdk_service_capability_listeners_ResponseListener_Handler ()
	{
		if (cb_volumeDown_Lcom_connectsdk_service_capability_listeners_ResponseListener_ == null)
			cb_volumeDown_Lcom_connectsdk_service_capability_listeners_ResponseListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_VolumeDown_Lcom_connectsdk_service_capability_listeners_ResponseListener_);
		return cb_volumeDown_Lcom_connectsdk_service_capability_listeners_ResponseListener_;
	}

	/// <summary>
	/// Java calls this when volumeDown runs on a managed subclass.
	/// </summary>
	static void n_VolumeDown_Lcom_connectsdk_service_capability_listeners_ResponseListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
	{
		global::Com.Connectsdk.Service.DLNAService __this = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.DLNAService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		global::Com.Connectsdk.Service.Capability.Listeners.IResponseListener listener = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.Capability.Listeners.IResponseListener> (native_listener, JniHandleOwnership.DoNotTransfer);
		// Runs the managed VolumeDown override.
		__this.VolumeDown (listener);
	}
#pragma warning restore 0169

	// Metadata.xml XPath method reference: path="/api/package[@name='com.connectsdk.service']/class[@name='DLNAService']/method[@name='volumeDown' and count(parameter)=1 and parameter[1][@type='com.connectsdk.service.capability.listeners.ResponseListener']]"
	[Register ("volumeDown", "(Lcom/connectsdk/service/capability/listeners/ResponseListener;)V", "GetVolumeDown_Lcom_connectsdk_service_capability_listeners_ResponseListener_Handler")]
	public virtual unsafe void VolumeDown (global::Com.Connectsdk.Service.Capability.Listeners.IResponseListener listener)
	{
		// Signature: one ResponseListener and a void result. The size of the step is decided in
		// Java.
		const string __id = "volumeDown.(Lcom/connectsdk/service/capability/listeners/ResponseListener;)V";
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
			// Virtual void call into Java volumeDown.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		} finally {
			global::System.GC.KeepAlive (listener);
		}
	}

	/// <summary>
	/// Delegate cache for the volumeUp override path.
	/// </summary>
	static Delegate cb_volumeUp_Lcom_connectsdk_service_capability_listeners_ResponseListener_;
#pragma warning disable 0169
	/// <summary>
	/// Named in VolumeUp's Register attribute.
	/// </summary>
	static Delegate GetVolumeUp_Lcom_connectsdk_service_capability_listeners_ResponseListener_Handler ()
	{
		if (cb_volumeUp_Lcom_connectsdk_service_capability_listeners_ResponseListener_ == null)
			cb_volumeUp_Lcom_connectsdk_service_capability_listeners_ResponseListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_VolumeUp_Lcom_connectsdk_service_capability_listeners_ResponseListener_);
		return cb_volumeUp_Lcom_connectsdk_service_capability_listeners_ResponseListener_;
	}

	/// <summary>
	/// Java calls this when volumeUp runs on a managed subclass.
	/// </summary>
	static void n_VolumeUp_Lcom_connectsdk_service_capability_listeners_ResponseListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
	{
		global::Com.Connectsdk.Service.DLNAService __this = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.DLNAService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		global::Com.Connectsdk.Service.Capability.Listeners.IResponseListener listener = global::Java.Lang.Object.GetObject<global::Com.Connectsdk.Service.Capability.Listeners.IResponseListener> (native_listener, JniHandleOwnership.DoNotTransfer);
		// Runs the managed VolumeUp override.
		__this.VolumeUp (listener);
	}
#pragma warning restore 0169

	// Metadata.xml XPath method reference: path="/api/package[@name='com.connectsdk.service']/class[@name='DLNAService']/method[@name='volumeUp' and count(parameter)=1 and parameter[1][@type='com.connectsdk.service.capability.listeners.ResponseListener']]"
	[Register ("volumeUp", "(Lcom/connectsdk/service/capability/listeners/ResponseListener;)V", "GetVolumeUp_Lcom_connectsdk_service_capability_listeners_ResponseListener_Handler")]
	public virtual unsafe void VolumeUp (global::Com.Connectsdk.Service.Capability.Listeners.IResponseListener listener)
	{
		// Signature: one ResponseListener and a void result.
		const string __id = "volumeUp.(Lcom/connectsdk/service/capability/listeners/ResponseListener;)V";
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
			// Virtual void call into Java volumeUp; the outcome goes to the listener.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		} finally {
			// Keeps the listener wrapper alive until Java has its handle.
			global::System.GC.KeepAlive (listener);
		}
	}

}
}
