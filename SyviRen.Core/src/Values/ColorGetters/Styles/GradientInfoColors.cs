/*
 * Supplies two-colour gradient lists for named colour themes for the current brand. GetInstance
 * picks SellezoColors or SkColors from AppType.Brand on its first call and caches it, and the
 * brand is not read again afterwards. Every property getter builds and returns a new two-element
 * List<Color> on each read, so a caller can change its list without affecting other callers or
 * later reads. The two sets are identical except for Basic.
 */
using System.Collections.Generic;
using Communication.Galaxie;
using SyviRen.Core.Settings;
using Cyrodor.UI.Core.API.Graphic;

namespace SyviRen.Core.Values.ColorGetters.Styles
{
	public static class GradientInfoColors
	{
		/// <summary>
		/// Singleton pattern.
		/// </summary>
		private static IGradientInfoColors _instance;


		/// <summary>
		/// Singleton pattern.
		/// </summary>
		public static IGradientInfoColors GetInstance()
		{
			// The brand is checked only while _instance is null, so the set chosen first stays in
			// use.
			if (_instance == null)
			{
				// Any brand other than Sellezo falls through to the default SkColors.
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


		/// <summary>
		/// Default brand colors.
		/// </summary>
		private class SkColors : IGradientInfoColors
		{
			/// <summary>
			/// Basic reuses the shared constants OrangeColor and OrangeLightColor, while every
			/// other gradient in this class passes literal hex values to Color.FromHex.
			/// </summary>
			public List<Color> Basic
			{
				get
				{
					// The getter holds no cached list, so each access allocates a new one and no
					// two readers share an instance.
					var colors = new List<Color>();
					// Entries keep the order in which they are added, so swapping the two Add
					// calls reverses the list handed to callers.
					colors.Add(Colors.OrangeColor);
					colors.Add(Colors.OrangeLightColor);
					return colors;
				}
			}

			public List<Color> Blue
			{
				get
				{
					var colors = new List<Color>();
					colors.Add(Color.FromHex("67B8A2"));
					colors.Add(Color.FromHex("52ADC1"));
					return colors;
				}
			}

			public List<Color> Green
			{
				get
				{
					var colors = new List<Color>();
					colors.Add(Color.FromHex("B6B340"));
					colors.Add(Color.FromHex("75B241"));
					return colors;
				}
			}

			public List<Color> Orange
			{
				get
				{
					var colors = new List<Color>();
					colors.Add(Color.FromHex("E79F37"));
					colors.Add(Color.FromHex("D66C37"));
					return colors;
				}
			}

			public List<Color> Pink
			{
				get
				{
					var colors = new List<Color>();
					colors.Add(Color.FromHex("DB6969"));
					colors.Add(Color.FromHex("BB3E85"));
					return colors;
				}
			}

		    public List<Color> Showcase
		    {
		        get
		        {
                    var colors = new List<Color>();
                    colors.Add(Color.FromHex("FFFFFF00"));
                    colors.Add(Color.FromHex("00000099"));
                    return colors;
                }
		    }

			public List<Color> Yellow
			{
				get
				{
					var colors = new List<Color>();
					colors.Add(Color.FromHex("CDCF4B"));
					colors.Add(Color.FromHex("D88F23"));
					return colors;
				}
			}
		}


		/// <summary>
		/// Sellezo brand colors.
		/// </summary>
		private class SellezoColors : IGradientInfoColors
		{
			public List<Color> Basic
			{
				get
				{
					// Basic is the only gradient that differs by brand: Sellezo passes literal hex
					// values here instead of the orange constants, and every other gradient
					// repeats SkColors exactly. An edit to a shared gradient must therefore be
					// made in both classes.
					var colors = new List<Color>();
					colors.Add(Color.FromHex("CF4F64"));
					colors.Add(Color.FromHex("CE2B84"));
					return colors;
				}
			}

			public List<Color> Blue
			{
				get
				{
					var colors = new List<Color>();
					colors.Add(Color.FromHex("67B8A2"));
					colors.Add(Color.FromHex("52ADC1"));
					return colors;
				}
			}

			public List<Color> Green
			{
				get
				{
					var colors = new List<Color>();
					colors.Add(Color.FromHex("B6B340"));
					colors.Add(Color.FromHex("75B241"));
					return colors;
				}
			}

			public List<Color> Orange
			{
				get
				{
					var colors = new List<Color>();
					colors.Add(Color.FromHex("E79F37"));
					colors.Add(Color.FromHex("D66C37"));
					return colors;
				}
			}

			public List<Color> Pink
			{
				get
				{
					var colors = new List<Color>();
					colors.Add(Color.FromHex("DB6969"));
					colors.Add(Color.FromHex("BB3E85"));
					return colors;
				}
			}

            public List<Color> Showcase
            {
                get
                {
                    var colors = new List<Color>();
                    colors.Add(Color.FromHex("FFFFFF00"));
                    colors.Add(Color.FromHex("00000099"));
                    return colors;
                }
            }

			public List<Color> Yellow
			{
				get
				{
					var colors = new List<Color>();
					colors.Add(Color.FromHex("CDCF4B"));
					colors.Add(Color.FromHex("D88F23"));
					return colors;
				}
			}
		}
	}
}
