/*
 * Lazily builds the login screen's main container style, sized from
 * DefaultStyles.ScreenShorterSide and cached after the first read.
 */
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.Style;

namespace SyviRen.UI.Core.API.Values
{
	public static class ContainerStyle
	{
		private static UIElementStyle _loginMainContainer;

		public static UIElementStyle LoginMainContainer =>
			_loginMainContainer ?? (_loginMainContainer = CreateLoginMainContainer());

		private static UIElementStyle CreateLoginMainContainer()
		{
			// If this is read before ScreenShorterSide holds a positive value, the empty style
			// returned here gets cached by LoginMainContainer and is kept from then on.
			if (DefaultStyles.ScreenShorterSide <= 0)
			{
				return new UIElementStyle();
			}

			// With ScreenShorterSide at 360, the container is 360 wide in either orientation and
			// centred.
			return new UIElementStyle
			{
				Width = DefaultStyles.ScreenShorterSide,
				HeightMode = SizeMode.FILL_PARENT,
				HorizontalLayoutGravity = LayoutGravity.CENTER,
				PaddingLeft = PaddingDimensions.LOGIN_SIDE_PADDING,
				PaddingRight = PaddingDimensions.LOGIN_SIDE_PADDING,
				PaddingBottom = PaddingDimensions.LOGIN_BOTTOM_PADDING
			};
		}
	}
}
