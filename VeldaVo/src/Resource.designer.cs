#pragma warning disable 1591

namespace VeldaVo {
	
	
	/// <summary>Base class for R resources.</summary>
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "12.2.4.160")]
	public partial class Resource {
		static Resource() {
			global::Android.Runtime.ResourceIdManager.UpdateIdValues();
		}
		
		public partial class Drawable {
			
			// aapt resource value: 0x7f010000
			public static int ic_launcher = 2130771968;
			
			static Drawable() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
		}
		
		public partial class String {
			
			// aapt resource value: 0x7f030000
			public static int app_name = 2130837504;
			
			// aapt resource value: 0x7f030001
			public static int connect_sdk_connection_failed = 2130837505;
			
			// aapt resource value: 0x7f030002
			public static int connect_sdk_pairing_pin_prompt_tv = 2130837506;
			
			// aapt resource value: 0x7f030003
			public static int connect_sdk_pairing_simple_prompt_tv = 2130837507;
			
			// aapt resource value: 0x7f030004
			public static int connect_sdk_pairing_simple_title_tv = 2130837508;
			
			// aapt resource value: 0x7f030005
			public static int connect_sdk_picker_select_device = 2130837509;
			
			static String() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
		}
		
		public partial class Style {
			
			// aapt resource value: 0x7f050000
			public static int AppBaseTheme = 2130903040;
			
			// aapt resource value: 0x7f050001
			public static int AppTheme = 2130903041;
			
			static Style() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
		}
	}
}
#pragma warning restore 1591
