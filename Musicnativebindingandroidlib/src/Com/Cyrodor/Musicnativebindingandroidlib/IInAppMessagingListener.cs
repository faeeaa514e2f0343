/*
 * Declares the managed face of a Java listener for in-app message events, bound through
 * Xamarin.Android's Register attributes. Each method is tied by name and JNI signature to a Java
 * method. Its connector string names a handler getter on the invoker type, which routes Java calls
 * to a managed implementation.
 */
using System;
using Android.Runtime;

namespace Com.Cyrodor.Musicnativebindingandroidlib
{
	[Register ("com/cyrodor/musicnativebindingandroidlib/IInAppMessagingListener", "", "Com.Cyrodor.Musicnativebindingandroidlib.IInAppMessagingListenerInvoker")]
	public partial interface IInAppMessagingListener : global::Android.Runtime.IJavaObject {
		/// <summary>
		/// The signature (Ljava/lang/String;)V means one java.lang.String argument and a void
		/// return.
		/// </summary>
		[Register ("OnHandleUrl", "(Ljava/lang/String;)V", "GetOnHandleUrl_Ljava_lang_String_Handler:Com.Cyrodor.Musicnativebindingandroidlib.IInAppMessagingListenerInvoker, MusicNativeBindingAndroid")]
		void OnHandleUrl(string p0);

		/// <summary>
		/// Takes one InAppMessageInfo, written in the signature by its slash-separated Java package
		/// path.
		/// </summary>
		[Register ("OnMessageDismissed", "(Lcom/cyrodor/musicnativebindingandroidlib/InAppMessageInfo;)V", "GetOnMessageDismissed_Lcom_cyrodor_musicnativebindingandroidlib_InAppMessageInfo_Handler:Com.Cyrodor.Musicnativebindingandroidlib.IInAppMessagingListenerInvoker, MusicNativeBindingAndroid")]
		void OnMessageDismissed(global::Com.Cyrodor.Musicnativebindingandroidlib.InAppMessageInfo p0);

		[Register ("OnMessageShowed", "(Lcom/cyrodor/musicnativebindingandroidlib/InAppMessageInfo;)V", "GetOnMessageShowed_Lcom_cyrodor_musicnativebindingandroidlib_InAppMessageInfo_Handler:Com.Cyrodor.Musicnativebindingandroidlib.IInAppMessagingListenerInvoker, MusicNativeBindingAndroid")]
		void OnMessageShowed(global::Com.Cyrodor.Musicnativebindingandroidlib.InAppMessageInfo p0);

		/// <summary>
		/// Z in the signature is a Java boolean, marshalled as p1; the handler name ends in
		/// ZHandler to mirror that signature.
		/// </summary>
		[Register ("OnShowMessageRequested", "(Lcom/cyrodor/musicnativebindingandroidlib/InAppMessageInfo;Z)V", "GetOnShowMessageRequested_Lcom_cyrodor_musicnativebindingandroidlib_InAppMessageInfo_ZHandler:Com.Cyrodor.Musicnativebindingandroidlib.IInAppMessagingListenerInvoker, MusicNativeBindingAndroid")]
		void OnShowMessageRequested(global::Com.Cyrodor.Musicnativebindingandroidlib.InAppMessageInfo p0, bool p1);

	}
}
