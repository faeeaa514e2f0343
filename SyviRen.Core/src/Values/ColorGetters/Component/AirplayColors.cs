/*
 * Gives the Airplay control its active and default tints for the current brand. GetInstance builds
 * the palette lazily on its first call and caches it in a static field, so every caller shares it.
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
	/// AirplayColors.
	/// </summary>
	public static class AirplayColors
	{
		private static IAirplayColors _instance;
		
		/// <summary>
		/// GetInstance.
		/// </summary>
		public static IAirplayColors GetInstance()
		{
			if (_instance == null)
			{
				// Any brand other than SELLEZO gets the Sk tints.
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
		
		private class SkColors : IAirplayColors
		{
			/// <summary>
			/// Only the active tint differs between brands, orange here and red for SELLEZO; both
			/// default tints are white.
			/// </summary>
			public Color ActiveTint
			{
				get
				{
					return Colors.OrangeColor;
				}
			}
			
			public Color DefaultTint
			{
				get
				{
					return Colors.WhiteColor;
				}
			}
		}
		
		private class SellezoColors : IAirplayColors
		{
			public Color ActiveTint
			{
				get
				{
					return Colors.RedColor;
				}
			}
			
			public Color DefaultTint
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
