/*
 * Gives radio buttons their text color for the current brand. GetInstance builds one of two
 * single-member palettes on its first call and returns that cached object afterwards, so the brand
 * is read only once.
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
	/// RadioButtonColors.
	/// </summary>
	public static class RadioButtonColors
	{
		private static IRadioButtonColors _instance;
		
		/// <summary>
		/// GetInstance.
		/// </summary>
		public static IRadioButtonColors GetInstance()
		{
			// _instance stays null until the first call, so no palette is created if GetInstance
			// is never used.
			if (_instance == null)
			{
				// Any brand other than SELLEZO gets gray text; SELLEZO gets white text.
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
		
		private class SkColors : IRadioButtonColors
		{
			public Color Text
			{
				get
				{
					return Colors.GrayMid;
				}
			}
		}
		
		private class SellezoColors : IRadioButtonColors
		{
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
