using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Container;

namespace SyviRen.Core.Ads
{
	/// <summary>
	/// Preroll layer manager.
	/// </summary>
	public interface IPrerollLayerManager
	{
		/// <summary>
		/// Container that the preroll ad is placed into while the layer is shown.
		/// </summary>
		IUIElementContainer AdContainer { get; }

		/// <summary>
		/// Hide the layer.
		/// </summary>
		void Hide ();

		/// <summary>
		/// Reset the manager
		/// </summary>
		void Reset ();

		/// <summary>
		/// Show the layer.
		/// </summary>
		void Show ();
	}
}
