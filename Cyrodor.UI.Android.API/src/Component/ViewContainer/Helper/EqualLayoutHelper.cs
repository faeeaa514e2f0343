/*
 * Keeps a reference to a view group until disposed. AdjustChildren returns false without touching
 * any child, and RestoreOriginalParams changes nothing.
 */
using Android.Content;
using Android.Content.Res;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;
using Cyrodor.UI.Android.API.Property;

namespace Cyrodor.UI.Android.API.Component.ViewContainer.Helper {
	public class EqualLayoutHelper : System.IDisposable {

		ViewGroup container = null;

		public EqualLayoutHelper(ViewGroup aContainer) {
			container = aContainer;
		}

		public bool AdjustChildren() {

			return false;
		}

		public void RestoreOriginalParams() {}

		public void Dispose() {
			container = null;
		}

	}
}
