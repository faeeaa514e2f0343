using Communication.Galaxie;
using Cyrodor.UI.Core.API.Behavior.Style;
using Cyrodor.UI.Core.API.Graphic;
using Cyrodor.UI.Core.API.Style;
using SyviRen.Core.Settings;
using SyviRen.Core.Values;

namespace SyviRen.Core.Values.ColorGetters.Component
{
	/// <summary>
	/// CheckboxItemColors.
	/// </summary>
	public static class CheckboxItemColors
	{
		/// <summary>
		/// Holds the palette picked on the first call, reused afterwards.
		/// </summary>
		private static ICheckboxItemColors _instance;
		
		/// <summary>
		/// GetInstance.
		/// </summary>
		public static ICheckboxItemColors GetInstance()
		{
			if (_instance == null)
			{
				// Any brand other than SELLEZO gets the gray text.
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
		
		private class SkColors : ICheckboxItemColors
		{
			public Color Text
			{
				get
				{
					return Colors.GrayMid;
				}
			}
		}
		
		private class SellezoColors : ICheckboxItemColors
		{
			/// <summary>
			/// White text here matches the dark SELLEZO backgrounds used elsewhere.
			/// </summary>
			public Color Text
			{
				get
				{
					return Colors.WhiteColor;
				}
			}
		}
		
		#endregion
	}
}
