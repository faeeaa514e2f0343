/*
 * Returns the search header's background and text colours for the brand. The palette is picked
 * once in GetInstance, SellezoColors for DORRINOR and SkColors otherwise, and then reused.
 */
using Communication.Galaxie;
using Cyrodor.UI.Core.API.Graphic;
using static SyviRen.UI.Core.API.Values.Colors;

namespace SyviRen.UI.Core.API.Values.ColorGetters.Cells
{
	public static class SearchHeaderCellColors
	{
		private static ISearchHeaderCellColors _instance;
		public static ISearchHeaderCellColors GetInstance()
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
		
		private class SkColors : ISearchHeaderCellColors
		{
			public Color Background => WhiteHeaderColor;

			public Color HeaderText => GrayMid;

			public Color QueryText => OrangeColor;

			public Color ViewMoreText => GrayMid;
		}
		
		/// <summary>
		/// The background is the same as in the other palette; only the text colours change,
		/// GrayDark and red instead of GrayMid and orange.
		/// </summary>
		private class SellezoColors : ISearchHeaderCellColors
		{
			public Color Background => WhiteHeaderColor;

			public Color HeaderText => GrayDark;

			public Color QueryText => RedColor;

			public Color ViewMoreText => GrayDark;
		}
	}
}
