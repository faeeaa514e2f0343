/*
 * Supplies the splash screen's background, Facebook text color, button styles for email,
 * reconnect, sign in and sign up, and a loading style for the current brand. GetInstance picks one
 * palette by AppType.Brand on its first call and caches it, so the same object is returned
 * afterwards. Unlike the color-only palettes, most members here return ButtonElementStyle or
 * LoadingBehaviourStyle values.
 */
using Communication.Galaxie;
using Cyrodor.UI.Core.API.Behavior.Style;
using Cyrodor.UI.Core.API.Graphic;
using Cyrodor.UI.Core.API.Style;
using SyviRen.Core.Settings;
using SyviRen.Core.Values;

namespace SyviRen.Core.Values.ColorGetters.Login
{
	/// <summary>
	/// SplashColors.
	/// </summary>
	public static class SplashColors
	{
		private static ISplashColors _instance;
		
		/// <summary>
		/// GetInstance.
		/// </summary>
		public static ISplashColors GetInstance()
		{
			if (_instance == null)
			{
				// Only SELLEZO gets its own palette; every other brand value falls back to the Sk
				// palette.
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
		
		private class SkColors : ISplashColors
		{
			public Color Background
			{
				get
				{
					return Colors.WhiteDarkerColor;
				}
			}
			
			public ButtonElementStyle EmailButtonStyle
			{
				get
				{
					// Email and reconnect buttons use the colored border style in both palettes.
					return ButtonStyle.ColoredBorder;
				}
			}
			
			public Color FacebookText
			{
				get
				{
					return Colors.WhiteColor;
				}
			}
			
			public ButtonElementStyle ReconnectButtonStyle
			{
				get
				{
					return ButtonStyle.ColoredBorder;
				}
			}
			
			public ButtonElementStyle SignInButtonStyle
			{
				get
				{
					// The Sk palette uses the bold-weight gradient variant for sign in and sign
					// up, while SELLEZO uses the plain gradient.
					return ButtonStyle.GradientBackgroundButBoldWeight;
				}
			}
			
			public ButtonElementStyle SignupButtonStyle
			{
				get
				{
					return ButtonStyle.GradientBackgroundButBoldWeight;
				}
			}
			
			public LoadingBehaviourStyle LoadingStyle
			{
				get
				{
					// The full namespace is needed because, inside this class, the bare name
					// LoadingStyle binds to this property of type LoadingBehaviourStyle rather
					// than to the LoadingStyle type.
					return SyviRen.Core.Values.LoadingStyle.GrayLoaderOnTransparentBackground;
				}
			}
		}
		
		private class SellezoColors : ISplashColors
		{
			/// <summary>
			/// Here the background is black instead of off-white; apart from sign in and sign up,
			/// every other member matches the Sk palette.
			/// </summary>
			public Color Background
			{
				get
				{
					return Colors.Black;
				}
			}
			
			public ButtonElementStyle EmailButtonStyle
			{
				get
				{
					return ButtonStyle.ColoredBorder;
				}
			}
			
			public Color FacebookText
			{
				get
				{
					return Colors.WhiteColor;
				}
			}
			
			public ButtonElementStyle ReconnectButtonStyle
			{
				get
				{
					return ButtonStyle.ColoredBorder;
				}
			}
			
			public ButtonElementStyle SignInButtonStyle
			{
				get
				{
					return ButtonStyle.GradientBackground;
				}
			}
			
			public ButtonElementStyle SignupButtonStyle
			{
				get
				{
					return ButtonStyle.GradientBackground;
				}
			}
			
			public LoadingBehaviourStyle LoadingStyle
			{
				get
				{
					return SyviRen.Core.Values.LoadingStyle.GrayLoaderOnTransparentBackground;
				}
			}
		}
		
		#endregion
	}
}
