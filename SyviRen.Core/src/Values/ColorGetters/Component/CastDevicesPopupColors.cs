/*
 * Supplies the colors of the cast devices popup, plus the file name of an equalizer asset, for the
 * current brand. GetInstance creates one palette on its first call, chooses it by AppType.Brand
 * and caches it in a static field, so each caller gets the same object and the brand is not read
 * again.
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
	/// CastDevicesPopupColors.
	/// </summary>
	public static class CastDevicesPopupColors
	{
		private static ICastDevicesPopupColors _instance;
		
		/// <summary>
		/// GetInstance.
		/// </summary>
		public static ICastDevicesPopupColors GetInstance()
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
		
		private class SkColors : ICastDevicesPopupColors
		{
			/// <summary>
			/// The two palettes match in the device text, dialog, select-device title and
			/// selected-device colors; only DisconnectText, PopupTitle and EqualizerJson differ.
			/// </summary>
			public Color CastDeviceText
			{
				get
				{
					return Colors.WhiteColor;
				}
			}
			
			public Color DialogBackground
			{
				get
				{
					return Colors.GrayDarker;
				}
			}
			
			/// <summary>
			/// Disconnect text and popup title share the brand accent.
			/// </summary>
			public Color DisconnectText
			{
				get
				{
					return Colors.OrangeColor;
				}
			}
			
			/// <summary>
			/// Unlike the other members, this returns a plain file name string rather than a Color,
			/// and each brand gets a different name.
			/// </summary>
			public string EqualizerJson
			{
				get
				{
					// SELLEZO uses its own file, so renaming either asset means updating the matching
					// palette here.
					return "equalizer.json";
				}
			}
			
			public Color PopupTitle
			{
				get
				{
					return Colors.OrangeColor;
				}
			}
			
			public Color SelectDeviceTitle
			{
				get
				{
					return Colors.GrayLight;
				}
			}
			
			public Color SelectedDeviceBackground
			{
				get
				{
					return Colors.GrayDark;
				}
			}
		}
		
		private class SellezoColors : ICastDevicesPopupColors
		{
			public Color CastDeviceText
			{
				get
				{
					return Colors.WhiteColor;
				}
			}
			
			public Color DialogBackground
			{
				get
				{
					return Colors.GrayDarker;
				}
			}
			
			public Color DisconnectText
			{
				get
				{
					return Colors.RedColor;
				}
			}
			
			public string EqualizerJson
			{
				get
				{
					return "equalizer_sellezo.json";
				}
			}
			
			public Color PopupTitle
			{
				get
				{
					return Colors.RedColor;
				}
			}
			
			public Color SelectDeviceTitle
			{
				get
				{
					return Colors.GrayLight;
				}
			}
			
			public Color SelectedDeviceBackground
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
