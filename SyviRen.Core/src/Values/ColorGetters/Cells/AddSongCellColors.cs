using Communication.Galaxie;
using Cyrodor.UI.Core.API.Behavior.Style;
using Cyrodor.UI.Core.API.Graphic;
using Cyrodor.UI.Core.API.Style;
using SyviRen.Core.Settings;
using SyviRen.Core.Values;

namespace SyviRen.Core.Values.ColorGetters.Cells
{
	/// <summary>
	/// AddSongCellColors.
	/// </summary>
	public static class AddSongCellColors
	{
		/// <summary>
		/// Holds the palette picked on the first call, reused afterwards.
		/// </summary>
		private static IAddSongCellColors _instance;
		
		/// <summary>
		/// GetInstance.
		/// </summary>
		public static IAddSongCellColors GetInstance()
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
		
		private class SkColors : IAddSongCellColors
		{
			public Color AddSongText
			{
				get
				{
					// The add label uses the brand accent: orange for Sk, red for SELLEZO.
					return Colors.OrangeColor;
				}
			}
			
			public Color Background
			{
				get
				{
					return Colors.WhiteColor;
				}
			}
			
			public Color SongInfoText
			{
				get
				{
					return Colors.GrayMid;
				}
			}
		}
		
		private class SellezoColors : IAddSongCellColors
		{
			public Color AddSongText
			{
				get
				{
					return Colors.RedColor;
				}
			}
			
			public Color Background
			{
				get
				{
					// The SELLEZO cell is black, so its song info text is a light gray rather than mid
					// gray.
					return Colors.Black;
				}
			}
			
			public Color SongInfoText
			{
				get
				{
					return Colors.GrayHintColor;
				}
			}
		}
		
		#endregion
	}
}
