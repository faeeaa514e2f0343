/*
 * Holds a view's size and gravity. Width and height are each either a fixed value or a percent,
 * and whichever setter runs last decides the mode.
 */
using Cyrodor.UI.Core.API.Property.Interface;

namespace Cyrodor.UI.Core.API
{
	public class LayoutParams : ILayoutParams
	{
		public int Height 
		{
			get => this.height;
			// Setting a value also switches the mode. For example, WidthPercent = 0.5f followed by
			// Width = 100 leaves WidthMode at Fix. The 0.5 is kept but the mode no longer selects
			// it.
			set
			{
				this.height = value;
				this.HeightMode = SizeMode.Fix;
			}
		}

		public SizeMode HeightMode { get; set; }

		public float HeightPercent
		{
			get => this.heightPercent;
			set
			{
				this.heightPercent = value;
				this.HeightMode = SizeMode.Percent;
			}
		}

		public LayoutGravity HorizontalLayoutGravity { get; set; }

		public LayoutGravity VerticalLayoutGravity { get; set; }

		public int Width 
		{
			get => this.width;
			set
			{
				this.width = value;
				this.WidthMode = SizeMode.Fix;
			}
		}

		public SizeMode WidthMode { get; set; }

		public float WidthPercent
		{
			get => this.widthPercent;
			set
			{
				this.widthPercent = value;
				this.WidthMode = SizeMode.Percent;
			}
		}

		private int height;

		private float heightPercent;

		private int width;

		private float widthPercent;
	}
}
