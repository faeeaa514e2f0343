/*
 * Turns calls from Java on the discovery listener interface into .NET events. A Java peer object
 * receives onServiceAdded, onServiceDiscoveryFailed and onServiceRemoved. Each callback wraps its
 * two arguments in the matching EventArgs subclass and raises the matching handler field, passing
 * the sender stored at construction. __IsEmpty lets an owner check whether any handler is still
 * attached.
 */
using System;
using Android.Runtime;

namespace Com.Connectsdk.Discovery {

	/// <summary>
	/// Holds the provider and description passed to the added callback so they can be sent through
	/// a standard EventHandler.
	/// </summary>
	public class ServiceAddedEventArgs : global::System.EventArgs {

		public ServiceAddedEventArgs (global::Com.Connectsdk.Discovery.IDiscoveryProvider? p0, global::Com.Connectsdk.Service.Config.ServiceDescription? p1)
		{
			this.p0 = p0;
			this.p1 = p1;
		}
		global::Com.Connectsdk.Discovery.IDiscoveryProvider? p0;

		global::Com.Connectsdk.Service.Config.ServiceDescription? p1;
	}

	public class ServiceDiscoveryFailedEventArgs : global::System.EventArgs {

		public ServiceDiscoveryFailedEventArgs (global::Com.Connectsdk.Discovery.IDiscoveryProvider? p0, global::Com.Connectsdk.Service.Command.ServiceCommandError? p1)
		{
			this.p0 = p0;
			this.p1 = p1;
		}
		global::Com.Connectsdk.Discovery.IDiscoveryProvider? p0;

		global::Com.Connectsdk.Service.Command.ServiceCommandError? p1;
	}

	public class ServiceRemovedEventArgs : global::System.EventArgs {

		public ServiceRemovedEventArgs (global::Com.Connectsdk.Discovery.IDiscoveryProvider? p0, global::Com.Connectsdk.Service.Config.ServiceDescription? p1)
		{
			this.p0 = p0;
			this.p1 = p1;
		}
		global::Com.Connectsdk.Discovery.IDiscoveryProvider? p0;

		global::Com.Connectsdk.Service.Config.ServiceDescription? p1;
	}

	/// <summary>
	/// The Register attribute binds this class to the named Java type, so Java calls to the
	/// listener methods on that object arrive in the methods below.
	/// </summary>
	[global::Android.Runtime.Register ("mono/com/connectsdk/discovery/DiscoveryProviderListenerImplementor")]
	internal sealed class IDiscoveryProviderListenerImplementor : global::Java.Lang.Object, global::Com.Connectsdk.Discovery.IDiscoveryProviderListener {
		/// <summary>
		/// Set once in the constructor and passed as the sender argument of every handler this
		/// object raises.
		/// </summary>
		object sender;

		/// <summary>
		/// StartCreateInstance runs the Java no-argument constructor and returns a local reference,
		/// which TransferLocalRef hands to this wrapper. FinishCreateInstance then completes
		/// creation once the managed base is set up.
		/// </summary>
		public IDiscoveryProviderListenerImplementor (object sender) : base (
			global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/connectsdk/discovery/DiscoveryProviderListenerImplementor", "()V"),
			JniHandleOwnership.TransferLocalRef)
		{
			global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
			this.sender = sender;
		}

		/// <summary>
		/// These are plain public fields, not events, so assigning a new delegate replaces any
		/// earlier handler instead of adding to it.
		/// </summary>
		public global::System.EventHandler<global::Com.Connectsdk.Discovery.ServiceAddedEventArgs>? OnServiceAddedHandler;
		public global::System.EventHandler<global::Com.Connectsdk.Discovery.ServiceDiscoveryFailedEventArgs>? OnServiceDiscoveryFailedHandler;
		public global::System.EventHandler<global::Com.Connectsdk.Discovery.ServiceRemovedEventArgs>? OnServiceRemovedHandler;
		#pragma warning disable 0169

		public void OnServiceAdded (global::Com.Connectsdk.Discovery.IDiscoveryProvider? p0, global::Com.Connectsdk.Service.Config.ServiceDescription? p1)
		{
			// Copying the field to a local before the null check means that if another thread
			// clears the field between the check and the call, the stored delegate is still
			// called.
			var __h = OnServiceAddedHandler;
			if (__h != null)
				__h (sender, new global::Com.Connectsdk.Discovery.ServiceAddedEventArgs (p0, p1));
		}

		public void OnServiceDiscoveryFailed (global::Com.Connectsdk.Discovery.IDiscoveryProvider? p0, global::Com.Connectsdk.Service.Command.ServiceCommandError? p1)
		{
			var __h = OnServiceDiscoveryFailedHandler;
			if (__h != null)
				__h (sender, new global::Com.Connectsdk.Discovery.ServiceDiscoveryFailedEventArgs (p0, p1));
		}

		public void OnServiceRemoved (global::Com.Connectsdk.Discovery.IDiscoveryProvider? p0, global::Com.Connectsdk.Service.Config.ServiceDescription? p1)
		{
			var __h = OnServiceRemovedHandler;
			if (__h != null)
				__h (sender, new global::Com.Connectsdk.Discovery.ServiceRemovedEventArgs (p0, p1));
		}

		#pragma warning restore 0169
		/// <summary>
		/// Returns true only when all three handler fields are null. For example, with just
		/// OnServiceRemovedHandler set it returns false.
		/// </summary>
		internal static bool __IsEmpty (IDiscoveryProviderListenerImplementor value)
		{
			return
				value.OnServiceAddedHandler == null &&
				value.OnServiceDiscoveryFailedHandler == null &&
				value.OnServiceRemovedHandler == null;
		}
	}
}
