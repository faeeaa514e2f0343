using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Android.Runtime;

namespace Com.Connectsdk.Device {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.connectsdk.device']/interface[@name='ConnectableDeviceListener']"
	[Register ("com/connectsdk/device/ConnectableDeviceListener", "", "Com.Connectsdk.Device.IConnectableDeviceListenerInvoker")]
	public interface IConnectableDeviceListener : IJavaObject {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.connectsdk.device']/interface[@name='ConnectableDeviceListener']/method[@name='onCapabilityUpdated' and count(parameter)=3 and parameter[1][@type='com.connectsdk.device.ConnectableDevice'] and parameter[2][@type='java.util.List'] and parameter[3][@type='java.util.List']]"
		[Register ("onCapabilityUpdated", "(Lcom/connectsdk/device/ConnectableDevice;Ljava/util/List;Ljava/util/List;)V", "GetOnCapabilityUpdated_Lcom_connectsdk_device_ConnectableDevice_Ljava_util_List_Ljava_util_List_Handler:Com.Connectsdk.Device.IConnectableDeviceListenerInvoker, XamarinBindingAndroid")]
		void OnCapabilityUpdated (ConnectableDevice? p0, IList<string>? p1, IList<string>? p2);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.connectsdk.device']/interface[@name='ConnectableDeviceListener']/method[@name='onConnectionFailed' and count(parameter)=2 and parameter[1][@type='com.connectsdk.device.ConnectableDevice'] and parameter[2][@type='com.connectsdk.service.command.ServiceCommandError']]"
		[Register ("onConnectionFailed", "(Lcom/connectsdk/device/ConnectableDevice;Lcom/connectsdk/service/command/ServiceCommandError;)V", "GetOnConnectionFailed_Lcom_connectsdk_device_ConnectableDevice_Lcom_connectsdk_service_command_ServiceCommandError_Handler:Com.Connectsdk.Device.IConnectableDeviceListenerInvoker, XamarinBindingAndroid")]
		void OnConnectionFailed (ConnectableDevice? p0, global::Com.Connectsdk.Service.Command.ServiceCommandError? p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.connectsdk.device']/interface[@name='ConnectableDeviceListener']/method[@name='onDeviceDisconnected' and count(parameter)=1 and parameter[1][@type='com.connectsdk.device.ConnectableDevice']]"
		[Register ("onDeviceDisconnected", "(Lcom/connectsdk/device/ConnectableDevice;)V", "GetOnDeviceDisconnected_Lcom_connectsdk_device_ConnectableDevice_Handler:Com.Connectsdk.Device.IConnectableDeviceListenerInvoker, XamarinBindingAndroid")]
		void OnDeviceDisconnected (ConnectableDevice? p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.connectsdk.device']/interface[@name='ConnectableDeviceListener']/method[@name='onDeviceReady' and count(parameter)=1 and parameter[1][@type='com.connectsdk.device.ConnectableDevice']]"
		[Register ("onDeviceReady", "(Lcom/connectsdk/device/ConnectableDevice;)V", "GetOnDeviceReady_Lcom_connectsdk_device_ConnectableDevice_Handler:Com.Connectsdk.Device.IConnectableDeviceListenerInvoker, XamarinBindingAndroid")]
		void OnDeviceReady (ConnectableDevice? p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.connectsdk.device']/interface[@name='ConnectableDeviceListener']/method[@name='onPairingRequired' and count(parameter)=3 and parameter[1][@type='com.connectsdk.device.ConnectableDevice'] and parameter[2][@type='com.connectsdk.service.DeviceService'] and parameter[3][@type='com.connectsdk.service.DeviceService.PairingType']]"
		[Register ("onPairingRequired", "(Lcom/connectsdk/device/ConnectableDevice;Lcom/connectsdk/service/DeviceService;Lcom/connectsdk/service/DeviceService$PairingType;)V", "GetOnPairingRequired_Lcom_connectsdk_device_ConnectableDevice_Lcom_connectsdk_service_DeviceService_Lcom_connectsdk_service_DeviceService_PairingType_Handler:Com.Connectsdk.Device.IConnectableDeviceListenerInvoker, XamarinBindingAndroid")]
		void OnPairingRequired (ConnectableDevice? p0, global::Com.Connectsdk.Service.DeviceService? p1, global::Com.Connectsdk.Service.DeviceService.PairingType? p2);

	}
}
