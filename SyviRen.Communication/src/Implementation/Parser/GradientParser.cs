/*
 * Turns a protobuf gradient into a GradientInfo. The direction string selects one of four
 * orientations. It stays at the diagonal top-left-to-bottom-right default when the direction is
 * unspecified, null or not one of the four known strings. Each hex colour string becomes a Color,
 * in the same order.
 */
using System.Collections.Generic;
using System.Linq;
using com.cyrodor.galaxie.api.proto;
using Cyrodor.UI.Core.API.Graphic;

namespace SyviRen.Communication.Implementation.Parser
{
  public class GradientParser
  {
    public virtual GradientInfo Parse(Gradient gradient)
    {
      GradientInfo gradientInfo = new GradientInfo()
      {
        Orientation = GradientOrientation.DiagonalTLtoBR
      };
      if (gradient.directionSpecified)
      {
        string str = gradient.direction;
        if (str != null)
        {
          switch (str)
          {
            case "tl-br":
              gradientInfo.Orientation = GradientOrientation.DiagonalTLtoBR;
              break;
            case "bl-tr":
              gradientInfo.Orientation = GradientOrientation.DiagonalBLtoTR;
              break;
            case "top-bottom":
              gradientInfo.Orientation = GradientOrientation.VerticalTopToBottom;
              break;
            case "left-right":
              gradientInfo.Orientation = GradientOrientation.HorizontalLeftToRight;
              break;
          }
        }
      }
      // Color.FromHex runs on every entry, and an empty hex_color list yields an empty ColorList.
      List<Color> list = gradient.hex_color.Select(Color.FromHex).ToList();
      gradientInfo.ColorList = list;
      return gradientInfo;
    }
  }
}
