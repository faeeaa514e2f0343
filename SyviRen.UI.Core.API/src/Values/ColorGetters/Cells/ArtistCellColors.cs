/*
 * Gives artist-cell text colours for the brand. GetInstance caches the first palette it builds:
 * SellezoColors for DORRINOR, SkColors for any other brand.
 */
using Communication.Galaxie;
using Cyrodor.UI.Core.API.Graphic;
using static SyviRen.UI.Core.API.Values.Colors;

namespace SyviRen.UI.Core.API.Values.ColorGetters.Cells
{
	public static class ArtistCellColors
	{
		private static IArtistCellColors _instance;
		public static IArtistCellColors GetInstance()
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
		
		private class SkColors : IArtistCellColors
		{
			public Color ArtistNameText => GrayMid;

			/// <summary>
			/// The song count uses orange here and red in the DORRINOR palette.
			/// </summary>
			public Color SongCountText => OrangeColor;
		}
		
		private class SellezoColors : IArtistCellColors
		{
			public Color ArtistNameText => GrayDark;

			public Color SongCountText => RedColor;
		}
	}
}
