using System.Runtime.CompilerServices;
using Android.Runtime;

namespace Com.Connectsdk.Core {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.connectsdk.core']/interface[@name='JSONDeserializable']"
	[Register ("com/connectsdk/core/JSONDeserializable", "", "Com.Connectsdk.Core.IJSONDeserializableInvoker")]
	public interface IJSONDeserializable : IJavaObject {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.connectsdk.core']/interface[@name='JSONDeserializable']/method[@name='fromJSONObject' and count(parameter)=1 and parameter[1][@type='org.json.JSONObject']]"
		[Register ("fromJSONObject", "(Lorg/json/JSONObject;)V", "GetFromJSONObject_Lorg_json_JSONObject_Handler:Com.Connectsdk.Core.IJSONDeserializableInvoker, XamarinBindingAndroid")]
		void FromJSONObject (global::Org.Json.JSONObject? p0);

	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.connectsdk.core']/interface[@name='JSONSerializable']"
	[Register ("com/connectsdk/core/JSONSerializable", "", "Com.Connectsdk.Core.IJSONSerializableInvoker")]
	public interface IJSONSerializable : IJavaObject {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.connectsdk.core']/interface[@name='JSONSerializable']/method[@name='toJSONObject' and count(parameter)=0]"
		[Register ("toJSONObject", "()Lorg/json/JSONObject;", "GetToJSONObjectHandler:Com.Connectsdk.Core.IJSONSerializableInvoker, XamarinBindingAndroid")]
		global::Org.Json.JSONObject? ToJSONObject ();

	}

}
