/*
 * Holds the colours and direction of a gradient fill.
 */
using System.Collections.Generic;

namespace Cyrodor.UI.Core.API.Graphic
{
	public class GradientInfo
	{
		public List<Color> ColorList { get; set; }
		public GradientOrientation Orientation { get; set; }
	}
}
