/*
 * Provides the colors of the party mix contextual menu: the panel and header, and a song queue
 * whose state text has default, attributed and full variants. GetInstance selects one palette by
 * AppType.Brand on its first call and caches it in a static field shared by all callers.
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
	/// PartyMixContextualMenuColors.
	/// </summary>
	public static class PartyMixContextualMenuColors
	{
		private static IPartyMixContextualMenuColors _instance;
		
		/// <summary>
		/// GetInstance.
		/// </summary>
		public static IPartyMixContextualMenuColors GetInstance()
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
		
		private class SkColors : IPartyMixContextualMenuColors
		{
			public Color Background
			{
				get
				{
					return Colors.WhiteDarkerColor;
				}
			}
			
			public Color HeaderBackground
			{
				get
				{
					return Colors.GrayDarker;
				}
			}
			
			public Color HeaderText
			{
				get
				{
					// The header text takes the brand accent here, orange; SELLEZO uses white on
					// the same dark gray header.
					return Colors.OrangeColor;
				}
			}
			
			public Color SongQueueBackground
			{
				get
				{
					return Colors.WhiteColor;
				}
			}
			
			public Color SongQueueStateAttributedText
			{
				get
				{
					// Attributed and full queue states share the light accent, so only the default
					// state looks different; SELLEZO keeps this pairing with light red.
					return Colors.OrangeLightColor;
				}
			}
			
			public Color SongQueueStateDefaultText
			{
				get
				{
					return Colors.GrayHintColor;
				}
			}
			
			public Color SongQueueStateFullText
			{
				get
				{
					return Colors.OrangeLightColor;
				}
			}
		}
		
		private class SellezoColors : IPartyMixContextualMenuColors
		{
			/// <summary>
			/// SELLEZO uses black for both the panel and the song queue, where Sk uses off-white
			/// and white.
			/// </summary>
			public Color Background
			{
				get
				{
					return Colors.Black;
				}
			}
			
			public Color HeaderBackground
			{
				get
				{
					return Colors.GrayDarker;
				}
			}
			
			public Color HeaderText
			{
				get
				{
					return Colors.WhiteColor;
				}
			}
			
			public Color SongQueueBackground
			{
				get
				{
					// The SELLEZO queue is drawn on black, unlike the white Sk queue, so the text
					// colors must stay light.
					return Colors.Black;
				}
			}
			
			public Color SongQueueStateAttributedText
			{
				get
				{
					return Colors.RedLightColor;
				}
			}
			
			public Color SongQueueStateDefaultText
			{
				get
				{
					return Colors.GrayHintColor;
				}
			}
			
			public Color SongQueueStateFullText
			{
				get
				{
					return Colors.RedLightColor;
				}
			}
		}
		
		#endregion
	}
}
