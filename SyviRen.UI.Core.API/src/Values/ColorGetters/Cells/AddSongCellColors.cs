/*
 * Supplies the add-song cell's text and background colours for the current brand. GetInstance
 * builds the palette on its first call, choosing SellezoColors when AppType.Brand is DORRINOR and
 * SkColors otherwise. Later calls return that same object, so the brand is read only once.
 */
using Communication.Galaxie;
using Cyrodor.UI.Core.API.Graphic;
using static SyviRen.UI.Core.API.Values.Colors;

namespace SyviRen.UI.Core.API.Values.ColorGetters.Cells
{
	public static class AddSongCellColors
	{
		private static IAddSongCellColors _instance;
		public static IAddSongCellColors GetInstance()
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
		
		private class SkColors : IAddSongCellColors
		{
			public Color AddSongText => OrangeColor;

			public Color Background => WhiteColor;

			public Color SongInfoText => GrayMid;
		}
		
		private class SellezoColors : IAddSongCellColors
		{
			public Color AddSongText => RedColor;

			public Color Background => Black;

			public Color SongInfoText => GrayHintColor;
		}
	}
}
