/*
 * Extension methods on UI elements. Point conversion goes to a platform implementation taken from
 * the service locator, and the anchor helpers wrap the element in anchor objects.
 */
using Cyrodor.UI.Core.API.Component;
using Cyrodor.UI.Core.API.Component.ContextualMenu;
using Cyrodor.UI.Core.API.Service;
using Cyrodor.UI.Core.API.Structure;
using Cyrodor.UI.Core.API.UIElement;

namespace Cyrodor.UI.Core.API.Extension
{
	public static class UIElementExtension
	{
		/// <summary>
		/// Resolved once when the class is initialised, so the implementation must be registered
		/// before any of these methods is first used.
		/// </summary>
		private static readonly IUIElementExtensionImp EXTENSION_IMP = ServiceLocator.GetService<IUIElementExtensionImp>();

		public static Point ConvertPointToView(this IUIElement element, Point point, IUIElement toElement)
		{
			return EXTENSION_IMP.ConvertPointToView(element, point, toElement);
		}

		public static IAnchor ToAnchor(this IUIElement element)
		{
			return new AnchorElement(element);
		}

		public static IAnchor ToAnchorSubset(this IUIElement element, Rectangle subsetRectangle)
		{
			return new AnchorElementSubset(element, subsetRectangle);
		}
	}
}
