using Communication.Galaxie;
using Cyrodor.UI.Core.API.Graphic;

namespace SyviRen.UI.Core.API.Values.ColorGetters
{
	/// <summary>
	/// Brand colours for the contact info screen. The instance is cached after the first call;
	/// DORRINOR uses SellezoColors and every other brand uses SkColors.
	/// </summary>
	public static class ContactUsInfoColors
	{
		private static IContactUsInfoColors _instance;

		public static IContactUsInfoColors GetInstance()
		{
			if (_instance == null)
			{
				if (AppType.Brand == AppBrand.DORRINOR)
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

		private class SkColors : IContactUsInfoColors
		{
			public Color Background => Colors.WhiteDarkerColor;

			public Color Text => Colors.GrayMid;
		}

		private class SellezoColors : IContactUsInfoColors
		{
			public Color Background => Colors.Black;

			public Color Text => Colors.WhiteColor;
		}
	}
}
