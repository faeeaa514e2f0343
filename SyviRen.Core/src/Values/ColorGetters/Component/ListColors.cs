/*
 * Gives a list its background and empty-message text colors. GetInstance builds one palette on its
 * first call, chosen by AppType.Brand, and then returns that cached object.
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
	/// ListColors.
	/// </summary>
	public static class ListColors
	{
		private static IListColors _instance;
		
		/// <summary>
		/// GetInstance.
		/// </summary>
		public static IListColors GetInstance()
		{
			if (_instance == null)
			{
				// Both palettes return the same white background and dark gray message text, so
				// the brand decides only which object is cached.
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
		
		private class SkColors : IListColors
		{
			public Color Background
			{
				get
				{
					return Colors.WhiteColor;
				}
			}
			
			public Color EmptyMessageText
			{
				get
				{
					return Colors.GrayDark;
				}
			}
		}
		
		private class SellezoColors : IListColors
		{
			public Color Background
			{
				get
				{
					return Colors.WhiteColor;
				}
			}
			
			public Color EmptyMessageText
			{
				get
				{
					return Colors.GrayDark;
				}
			}
		}
		
		#endregion
	}
}
