/*
 * Provides the colors of a generic contextual menu: a background, plus normal and pressed text and
 * background colors for menu item and cancel buttons. GetInstance picks one of two palettes by
 * AppType.Brand on its first call and caches it, so every caller shares one object.
 */
using Communication.Galaxie;
using Cyrodor.UI.Core.API.Behavior.Style;
using Cyrodor.UI.Core.API.Graphic;
using Cyrodor.UI.Core.API.Style;
using SyviRen.Core.Settings;
using SyviRen.Core.Values;

namespace SyviRen.Core.Values.ColorGetters.Component
{
	/// <summary>
	/// GenericContextualMenuColors.
	/// </summary>
	public static class GenericContextualMenuColors
	{
		private static IGenericContextualMenuColors _instance;
		
		/// <summary>
		/// GetInstance.
		/// </summary>
		public static IGenericContextualMenuColors GetInstance()
		{
			if (_instance == null)
			{
				// Any brand other than SELLEZO gets the Sk palette.
				if (AppType.Brand == AppBrand.SELLEZO)
				{
					_instance = new SellezoColors();
				}
				else
				{
					_instance = new SkColors();
				}
			}
			
            return _instance;
		}
		
		#region types
		
		private class SkColors : IGenericContextualMenuColors
		{
			public Color Background
			{
				get
				{
					// Copies the red, green and blue channels of Colors.Black and replaces only
					// the alpha with 240, so the result is black that differs only in alpha. A new
					// Color is built on every read.
					return Color.FromRGBA(Colors.Black.Red, Colors.Black.Green, Colors.Black.Blue, 240);
				}
			}
			
			public Color CancelButtonBackgroundNormal
			{
				get
				{
					// Every button background in both palettes is transparent, normal or pressed,
					// so only the text colors show the press state.
					return Color.TRANSPARENT;
				}
			}
			
			public Color CancelButtonBackgroundPressed
			{
				get
				{
					return Color.TRANSPARENT;
				}
			}
			
			public Color CancelButtonTextNormal
			{
				get
				{
					// The cancel text here is mid gray with its own pressed variant, which keeps
					// it apart from the orange menu items.
					return Colors.GrayMid;
				}
			}
			
			public Color CancelButtonTextPressed
			{
				get
				{
					return Colors.GrayMidPressedColor;
				}
			}
			
			public Color MenuItemButtonBackgroundNormal
			{
				get
				{
					return Color.TRANSPARENT;
				}
			}
			
			public Color MenuItemButtonBackgroundPressed
			{
				get
				{
					return Color.TRANSPARENT;
				}
			}
			
			public Color MenuItemButtonTextNormal
			{
				get
				{
					// Menu items use the brand accent, with a darker pressed variant. SELLEZO uses
					// white for both menu items and cancel.
					return Colors.OrangeColor;
				}
			}
			
			public Color MenuItemButtonTextPressed
			{
				get
				{
					return Colors.OrangePressedColor;
				}
			}
		}
		
		private class SellezoColors : IGenericContextualMenuColors
		{
			public Color Background
			{
				get
				{
					// Same value as the Sk background, also rebuilt on each read.
					return Color.FromRGBA(Colors.Black.Red, Colors.Black.Green, Colors.Black.Blue, 240);
				}
			}
			
			public Color CancelButtonBackgroundNormal
			{
				get
				{
					return Color.TRANSPARENT;
				}
			}
			
			public Color CancelButtonBackgroundPressed
			{
				get
				{
					return Color.TRANSPARENT;
				}
			}
			
			public Color CancelButtonTextNormal
			{
				get
				{
					return Colors.WhiteColor;
				}
			}
			
			public Color CancelButtonTextPressed
			{
				get
				{
					return Colors.WhitePressedColor;
				}
			}
			
			public Color MenuItemButtonBackgroundNormal
			{
				get
				{
					return Color.TRANSPARENT;
				}
			}
			
			public Color MenuItemButtonBackgroundPressed
			{
				get
				{
					return Color.TRANSPARENT;
				}
			}
			
			public Color MenuItemButtonTextNormal
			{
				get
				{
					return Colors.WhiteColor;
				}
			}
			
			public Color MenuItemButtonTextPressed
			{
				get
				{
					return Colors.WhitePressedColor;
				}
			}
		}
		
		#endregion
	}
}
