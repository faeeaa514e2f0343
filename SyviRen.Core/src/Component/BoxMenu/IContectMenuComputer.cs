using Cyrodor.UI.Core.API.Structure;
using Cyrodor.UI.Core.API.Component.ContextualMenu;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Container;

namespace SyviRen.Core.Component.BoxMenu
{
	/// <summary>
	/// Indicator orientation.
	/// </summary>
	public enum IndicatorOrientation
	{
		/// <summary>
		/// Side the context menu indicator points to.
		/// </summary>
		Down,
		Left,
		Right,
		Up
	}

	/// <summary>
	/// Context menu computer.
	/// </summary>
	public interface IContextMenuComputer
	{
		/// <summary>
		/// Gets the context menu position.
		/// </summary>
		/// <value>The context menu position.</value>
		Point ContextMenuPosition { get; }

		/// <summary>
		/// Gets the indicator position.
		/// </summary>
		/// <value>The indicator position.</value>
		Point IndicatorPosition { get; }

		/// <summary>
		/// Draws the indicator.
		/// </summary>
		void DrawIndicator ();

		/// <summary>
		/// Updates the positions value.
		/// </summary>
		void UpdatePositionsValue ();

		/// <summary>
		/// Anchor is visible.
		/// </summary>
		/// <returns><c>true</c>, if anchor is visible <c>false</c> otherwise.</returns>
		bool AnchorIsVisible ();

		/// <summary>
		/// Direction of the indicator, worked out together with the positions.
		/// </summary>
		IndicatorOrientation IndicatorOrientation { get; }

		/// <summary>
		/// Container against which the menu and indicator positions are computed.
		/// </summary>
		IUIElementContainer BaseContainer { get; set; }
		IUIElementContainer ContextMenu { get; set; }

		IAnchor Anchor { get; set; }

		IShapeElement Indicator { get; set; }

		/// <summary>
		/// Spacing used when the menu and its indicator are placed.
		/// </summary>
		float Offset { get; set; }
    }
}
