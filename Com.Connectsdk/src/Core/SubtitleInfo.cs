/*
 * Wraps the Java SubtitleInfo class so managed code can read four string values from it: label,
 * language, MIME type and URL. Each property getter calls the matching Java getter through JNI,
 * finding it by name and signature in the shared _members table, and turns the returned Java
 * string into a managed string. In the other direction, each property has a lazily built delegate
 * and a static n_ callback that Java can reach when a managed subclass overrides the property. The
 * only constructor wraps an existing Java reference, so no Java object is created from here.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Android.Runtime;

namespace Com.Connectsdk.Core {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.connectsdk.core']/class[@name='SubtitleInfo']"
	[global::Android.Runtime.Register ("com/connectsdk/core/SubtitleInfo", DoNotGenerateAcw=true)]
	public class SubtitleInfo : global::Java.Lang.Object {
		/// <summary>
		/// Binds this type to the Java class name once. The class reference and the method lookups
		/// used by every getter below go through this one shared table.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/connectsdk/core/SubtitleInfo", typeof (SubtitleInfo));

		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// The runtime calls this to wrap a Java object it already holds. The transfer value says
		/// whether this wrapper takes over the JNI reference or leaves it with the caller.
		/// </summary>
		protected SubtitleInfo (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{}


		static Delegate cb_getLabel;

		/// <summary>
		/// The runtime reaches this through the GetGetLabelHandler name in the Register attribute
		/// on Label. The delegate is built on the first request and reused after that.
		/// </summary>
		static Delegate GetGetLabelHandler ()
		{
			if (cb_getLabel == null)
				cb_getLabel = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetLabel));
			return cb_getLabel;
		}

		static IntPtr n_GetLabel (IntPtr jnienv, IntPtr native__this)
		{
			// native__this belongs to the Java caller for the duration of the call, so
			// DoNotTransfer leaves that reference alone. The lookup returns the managed peer,
			// whose virtual Label runs any override.
			SubtitleInfo __this = global::Java.Lang.Object.GetObject<SubtitleInfo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Turns the managed result into a new Java string reference, which goes back to the
			// Java caller.
			return JNIEnv.NewString (__this.Label);
		}

		public virtual unsafe string? Label {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.connectsdk.core']/class[@name='SubtitleInfo']/method[@name='getLabel' and count(parameter)=0]"
			[Register ("getLabel", "()Ljava/lang/String;", "GetGetLabelHandler")]
			get {
				const string __id = "getLabel.()Ljava/lang/String;";
				// The __id key, made of the Java name plus the JNI signature, picks the method.
				// The call returns a raw local reference to a Java string.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// TransferLocalRef frees that local reference once the text has been copied out,
				// so repeated reads do not pile up JNI local references. A Java null comes back as
				// null.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getLanguage;

		static Delegate GetGetLanguageHandler ()
		{
			if (cb_getLanguage == null)
				cb_getLanguage = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetLanguage));
			return cb_getLanguage;
		}

		static IntPtr n_GetLanguage (IntPtr jnienv, IntPtr native__this)
		{
			SubtitleInfo __this = global::Java.Lang.Object.GetObject<SubtitleInfo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.Language);
		}

		public virtual unsafe string? Language {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.connectsdk.core']/class[@name='SubtitleInfo']/method[@name='getLanguage' and count(parameter)=0]"
			[Register ("getLanguage", "()Ljava/lang/String;", "GetGetLanguageHandler")]
			get {
				const string __id = "getLanguage.()Ljava/lang/String;";
				// Follows the same call-and-convert steps as Label, using the getLanguage
				// signature.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getMimeType;

		static Delegate GetGetMimeTypeHandler ()
		{
			if (cb_getMimeType == null)
				cb_getMimeType = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetMimeType));
			return cb_getMimeType;
		}

		static IntPtr n_GetMimeType (IntPtr jnienv, IntPtr native__this)
		{
			SubtitleInfo __this = global::Java.Lang.Object.GetObject<SubtitleInfo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.MimeType);
		}

		public virtual unsafe string? MimeType {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.connectsdk.core']/class[@name='SubtitleInfo']/method[@name='getMimeType' and count(parameter)=0]"
			[Register ("getMimeType", "()Ljava/lang/String;", "GetGetMimeTypeHandler")]
			get {
				const string __id = "getMimeType.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getUrl;

		static Delegate GetGetUrlHandler ()
		{
			if (cb_getUrl == null)
				cb_getUrl = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetUrl));
			return cb_getUrl;
		}

		static IntPtr n_GetUrl (IntPtr jnienv, IntPtr native__this)
		{
			SubtitleInfo __this = global::Java.Lang.Object.GetObject<SubtitleInfo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.Url);
		}

		public virtual unsafe string? Url {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.connectsdk.core']/class[@name='SubtitleInfo']/method[@name='getUrl' and count(parameter)=0]"
			[Register ("getUrl", "()Ljava/lang/String;", "GetGetUrlHandler")]
			get {
				const string __id = "getUrl.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// Every getter ends this way, so the local-reference handling must stay paired
				// with TransferLocalRef whenever a getter is added.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
	}
}
