/*
 * Pairs a paint with the path it fills or strokes.
 */
using Cyrodor.UI.Core.API.Structure;

namespace Cyrodor.UI.Core.API.Graphic
{
	public class ShapeLayer
	{
		public Paint Paint { get; set;  }

		public Path Path { get; set;  }

		public ShapeLayer(Paint paint, Path path)
		{
			this.Paint = paint;
			this.Path = path;
		}
	}
}
