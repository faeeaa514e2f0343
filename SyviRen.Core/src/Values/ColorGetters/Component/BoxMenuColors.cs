/*
 * Provides the background and border colors of a box menu for the current brand. GetInstance
 * builds one palette on its first call, chooses it by AppType.Brand and returns the same cached
 * object afterwards.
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
	/// BoxMenuColors.
	/// </summary>
	public static class BoxMenuColors
	{
		private static IBoxMenuColors _instance;
		
		/// <summary>
		/// GetInstance.
		/// </summary>
		public static IBoxMenuColors GetInstance()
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
		
		private class SkColors : IBoxMenuColors
		{
			/// <summary>
			/// Only the background differs between brands, off-white here and black for SELLEZO;
			/// both palettes use the hint gray for the border.
			/// </summary>
			public Color Background
			{
				get
				{
					return Colors.WhiteDarkerColor;
				}
			}
			
			public Color Border
			{
				get
				{
					return Colors.GrayHintColor;
				}
			}
		}
		
		private class SellezoColors : IBoxMenuColors
		{
			public Color Background
			{
				get
				{
					return Colors.Black;
				}
			}
			
			public Color Border
			{
				get
				{
					return Colors.GrayHintColor;
				}
			}
		}
		
		#endregion
	}
}
