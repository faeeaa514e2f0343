/*
 * Converts a server Gradient into GradientInfo: a direction string selects one of four
 * orientations, and each hex color string becomes a Color, keeping list order.
 */
namespace Communication.Galaxie.Model.Parser
{
    using System.Linq;
    using com.cyrodor.galaxie.api.proto;
    using Cyrodor.UI.Core.API.Graphic;

    public class GradientParser
    {
        public virtual GradientInfo Parse(Gradient gradient)
        {
            // Top-left to bottom-right is the default. It remains when no direction is specified
            // and when the string matches none of the four cases, for example "right-left".
            var gradientInfo = new GradientInfo
                {
                    Orientation = GradientOrientation.TopLeftBottomRight
                };

            if (gradient.directionSpecified)
            {
                // Matching is exact and case-sensitive, so "TL-BR" or "tl-br " also keeps the
                // default.
                switch (gradient.direction)
                {
                    case "tl-br":
                        gradientInfo.Orientation = GradientOrientation.TopLeftBottomRight;
                        break;
                    case "bl-tr":
                        gradientInfo.Orientation = GradientOrientation.BottomLeftTopRight;
                        break;
                    case "top-bottom":
                        gradientInfo.Orientation = GradientOrientation.TopBottom;
                        break;
                    case "left-right":
                        gradientInfo.Orientation = GradientOrientation.LeftRight;
                        break;
                }
            }

            // Color.FromHex is applied to each entry in order; an empty hex list yields an empty
            // ColorList.
            var colorList = gradient.hex_color.Select(Color.FromHex).ToList();
            gradientInfo.ColorList = colorList;

            return gradientInfo;
        }
    }
}
