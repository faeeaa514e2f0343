#pragma warning disable 1591

namespace SyviRen.Android {
	
	
	/// <summary>
	///  標準のリソース アプリケーション ID のクラス。
	/// </summary>
	public partial class Resource {

		public partial class Color {
			
			static Color() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Color() {
			}
		}
	}
}
#pragma warning restore 1591
