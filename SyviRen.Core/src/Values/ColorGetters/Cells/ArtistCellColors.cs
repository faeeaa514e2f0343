/*
 * Supplies the two text colors of an artist cell, artist name and song count, for the current
 * brand. GetInstance picks one of two private palettes on its first call and keeps it in a static
 * field, so every later caller shares that object.
 */
using Communication.Galaxie;
using Cyrodor.UI.Core.API.Behavior.Style;
using Cyrodor.UI.Core.API.Graphic;
using Cyrodor.UI.Core.API.Style;
using SyviRen.Core.Settings;
using SyviRen.Core.Values;

namespace SyviRen.Core.Values.ColorGetters.Cells
{
	/// <summary>
	/// ArtistCellColors.
	/// </summary>
	public static class ArtistCellColors
	{
		private static IArtistCellColors _instance;
		
		/// <summary>
		/// GetInstance.
		/// </summary>
		public static IArtistCellColors GetInstance()
		{
			// The brand is read only while _instance is null; changing AppType.Brand afterwards
			// leaves the cached palette in place.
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
		
		private class SkColors : IArtistCellColors
		{
			public Color ArtistNameText
			{
				get
				{
					return Colors.GrayMid;
				}
			}
			
			public Color SongCountText
			{
				get
				{
					return Colors.OrangeColor;
				}
			}
		}
		
		private class SellezoColors : IArtistCellColors
		{
			public Color ArtistNameText
			{
				get
				{
					return Colors.GrayDark;
				}
			}
			
			public Color SongCountText
			{
				get
				{
					return Colors.RedColor;
				}
			}
		}
		
		#endregion
	}
}
