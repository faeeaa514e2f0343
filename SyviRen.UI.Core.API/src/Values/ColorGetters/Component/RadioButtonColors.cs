/*
 * Gives the radio-button text colour for the brand, GrayMid by default and white for DORRINOR,
 * from a palette GetInstance builds once and then reuses.
 */
using Communication.Galaxie;
using Cyrodor.UI.Core.API.Graphic;
using static SyviRen.UI.Core.API.Values.Colors;

namespace SyviRen.UI.Core.API.Values.ColorGetters.Component
{
	public static class RadioButtonColors
	{
		private static IRadioButtonColors _instance;
		public static IRadioButtonColors GetInstance()
		{
			if(_instance == null){
				if(AppType.Brand == AppBrand.DORRINOR){
					_instance = new SellezoColors();
				}else{
					_instance = new SkColors();
				}
			}
			return _instance; 
		} 
		
		private class SkColors : IRadioButtonColors
		{
			public Color Text => GrayMid;
		}
		
		private class SellezoColors : IRadioButtonColors
		{
			public Color Text => WhiteColor;
		}
	}
}
