/*
 * Defines the colour stops for named gradients, each as a two-entry list, with one set per brand.
 * GetInstance picks SellezoColors for SELLEZO and SkColors otherwise on its first call, and keeps
 * that object. Only Basic differs between the two sets; Blue, Green, Orange, Pink, Showcase and
 * Yellow carry the same hex values in both.
 */
using System.Collections.Generic;
using Cyrodor.UI.Core.API.Graphic;

namespace SyviRen.UI.Core.API.Values.ColorGetters.Styles
{
    public static class GradientInfoColors
    {
        private static IGradientInfoColors _instance = null;
        public static IGradientInfoColors GetInstance()
        {
            if (_instance == null)
            {
                if (AppType.Brand == Communication.Galaxie.AppBrand.SELLEZO)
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

        private class SkColors : IGradientInfoColors
        {
            /// <summary>
            /// Every read of a property builds a new List, so a caller that changes the returned
            /// list does not alter what the next read returns. SkColors' Basic gradient comes from
            /// Colors constants rather than hex strings.
            /// </summary>
            public List<Color> Basic => new List<Color>() { Colors.OrangeColor, Colors.OrangeLightColor };
            public List<Color> Blue => new List<Color>() { Color.FromHex("67B8A2"), Color.FromHex("52ADC1") };
            public List<Color> Green => new List<Color>() { Color.FromHex("B6B340"), Color.FromHex("75B241") };
            public List<Color> Orange => new List<Color>() { Color.FromHex("E79F37"), Color.FromHex("D66C37") };
            public List<Color> Pink => new List<Color>() { Color.FromHex("DB6969"), Color.FromHex("BB3E85") };
            /// <summary>
            /// These two strings have eight hex digits where the others have six. How the extra
            /// pair is read is up to Color.FromHex.
            /// </summary>
            public List<Color> Showcase => new List<Color>() { Color.FromHex("FFFFFF00"), Color.FromHex("00000099") };
            public List<Color> Yellow => new List<Color>() { Color.FromHex("CDCF4B"), Color.FromHex("D88F23") };
        }

        private class SellezoColors : IGradientInfoColors
        {
            public List<Color> Basic => new List<Color>() { Color.FromHex("CF4F64"), Color.FromHex("CE2B84") };
            public List<Color> Blue => new List<Color>() { Color.FromHex("67B8A2"), Color.FromHex("52ADC1") };
            public List<Color> Green => new List<Color>() { Color.FromHex("B6B340"), Color.FromHex("75B241") };
            public List<Color> Orange => new List<Color>() { Color.FromHex("E79F37"), Color.FromHex("D66C37") };
            public List<Color> Pink => new List<Color>() { Color.FromHex("DB6969"), Color.FromHex("BB3E85") };
            public List<Color> Showcase => new List<Color>() { Color.FromHex("FFFFFF00"), Color.FromHex("00000099") };
            public List<Color> Yellow => new List<Color>() { Color.FromHex("CDCF4B"), Color.FromHex("D88F23") };
        }
    }
}
