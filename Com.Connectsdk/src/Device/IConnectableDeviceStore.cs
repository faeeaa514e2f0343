/*
 * Declares the managed side of a Java store for connectable devices. It can add, update or remove
 * a device, remove all devices, look one up by a string key, read the whole stored set as a JSON
 * object, and fetch a ServiceConfig for a given ServiceDescription. Each member's Register
 * attribute gives the Java method name, its JNI signature and a handler name in
 * IConnectableDeviceStoreInvoker within the XamarinBindingAndroid assembly, which is how Java
 * calls reach a managed implementation. The interface-level Register names that same invoker type,
 * which the runtime uses to wrap a Java object that implements the interface. Because the
 * interface extends IJavaObject, an implementer needs a Java peer, normally by deriving from
 * Java.Lang.Object.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;

namespace Com.Connectsdk.Device {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.connectsdk.device']/interface[@name='ConnectableDeviceStore']"
	[Register ("com/connectsdk/device/ConnectableDeviceStore", "", "Com.Connectsdk.Device.IConnectableDeviceStoreInvoker")]
	public interface IConnectableDeviceStore : IJavaObject {
		/// <summary>
		/// The parameterless Java getter getStoredDevices shows up here as a read-only property. It
		/// has no setter, so callers change the stored set through the add, update and remove
		/// methods instead. The value may be null, and because the JSONObject is a Java object,
		/// reading its keys goes through JNI.
		/// </summary>
		global::Org.Json.JSONObject? StoredDevices {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.connectsdk.device']/interface[@name='ConnectableDeviceStore']/method[@name='getStoredDevices' and count(parameter)=0]"
			[Register ("getStoredDevices", "()Lorg/json/JSONObject;", "GetGetStoredDevicesHandler:Com.Connectsdk.Device.IConnectableDeviceStoreInvoker, XamarinBindingAndroid")]
			get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.connectsdk.device']/interface[@name='ConnectableDeviceStore']/method[@name='addDevice' and count(parameter)=1 and parameter[1][@type='com.connectsdk.device.ConnectableDevice']]"
		[Register ("addDevice", "(Lcom/connectsdk/device/ConnectableDevice;)V", "GetAddDevice_Lcom_connectsdk_device_ConnectableDevice_Handler:Com.Connectsdk.Device.IConnectableDeviceStoreInvoker, XamarinBindingAndroid")]
		void AddDevice (ConnectableDevice? p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.connectsdk.device']/interface[@name='ConnectableDeviceStore']/method[@name='getDevice' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("getDevice", "(Ljava/lang/String;)Lcom/connectsdk/device/ConnectableDevice;", "GetGetDevice_Ljava_lang_String_Handler:Com.Connectsdk.Device.IConnectableDeviceStoreInvoker, XamarinBindingAndroid")]
		ConnectableDevice? GetDevice (string? p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.connectsdk.device']/interface[@name='ConnectableDeviceStore']/method[@name='getServiceConfig' and count(parameter)=1 and parameter[1][@type='com.connectsdk.service.config.ServiceDescription']]"
		[Register ("getServiceConfig", "(Lcom/connectsdk/service/config/ServiceDescription;)Lcom/connectsdk/service/config/ServiceConfig;", "GetGetServiceConfig_Lcom_connectsdk_service_config_ServiceDescription_Handler:Com.Connectsdk.Device.IConnectableDeviceStoreInvoker, XamarinBindingAndroid")]
		global::Com.Connectsdk.Service.Config.ServiceConfig? GetServiceConfig (global::Com.Connectsdk.Service.Config.ServiceDescription? p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.connectsdk.device']/interface[@name='ConnectableDeviceStore']/method[@name='removeAll' and count(parameter)=0]"
		[Register ("removeAll", "()V", "GetRemoveAllHandler:Com.Connectsdk.Device.IConnectableDeviceStoreInvoker, XamarinBindingAndroid")]
		void RemoveAll ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.connectsdk.device']/interface[@name='ConnectableDeviceStore']/method[@name='removeDevice' and count(parameter)=1 and parameter[1][@type='com.connectsdk.device.ConnectableDevice']]"
		[Register ("removeDevice", "(Lcom/connectsdk/device/ConnectableDevice;)V", "GetRemoveDevice_Lcom_connectsdk_device_ConnectableDevice_Handler:Com.Connectsdk.Device.IConnectableDeviceStoreInvoker, XamarinBindingAndroid")]
		void RemoveDevice (ConnectableDevice? p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.connectsdk.device']/interface[@name='ConnectableDeviceStore']/method[@name='updateDevice' and count(parameter)=1 and parameter[1][@type='com.connectsdk.device.ConnectableDevice']]"
		[Register ("updateDevice", "(Lcom/connectsdk/device/ConnectableDevice;)V", "GetUpdateDevice_Lcom_connectsdk_device_ConnectableDevice_Handler:Com.Connectsdk.Device.IConnectableDeviceStoreInvoker, XamarinBindingAndroid")]
		void UpdateDevice (ConnectableDevice? p0);

	}
}
