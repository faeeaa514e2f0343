/*
 * Contract for placing a context menu next to an anchor inside a base container, with an indicator
 * shape and an offset. It exposes the indicator orientation and positions for the indicator and
 * the menu, and can tell whether the anchor is visible.
 */
using Cyrodor.UI.Core.API.Component.ContextualMenu;
using Cyrodor.UI.Core.API.Structure;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Container;

namespace SyviRen.UI.Core.API.Component.BoxMenu
{
	public enum IndicatorOrientation
	{
		Down,
		Left,
		Right,
		Up		
	}
	
	public interface IContextMenuComputer
	{
		IUIElementContainer BaseContainer { get; set; }
		IUIElementContainer ContextMenu { get; set; }
		IAnchor Anchor { get; set; }
		IShapeElement Indicator { get; set; }
		float Offset { get; set; }
		bool AnchorIsVisible();
		void UpdatePositionsValue();
		void DrawIndicator();
		IndicatorOrientation IndicatorOrientation { get; }
		Point IndicatorPosition { get; }
		Point ContextMenuPosition { get; }
	}
}
