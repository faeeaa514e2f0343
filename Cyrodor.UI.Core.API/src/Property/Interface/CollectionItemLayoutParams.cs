/*
 * Layout parameters for a collection item that keep only a width and a height. Setting either size
 * also switches its mode to Fix, and every percent and gravity member throws NotSupportedException
 * on both get and set.
 */
using System;

namespace Cyrodor.UI.Core.API.Property.Interface {
	/// <inheritdoc />
	public class CollectionItemLayoutParams : ILayoutParams {
		#region private properties

		private int height;
		private int width;

		#endregion

		#region public properties

		/// <inheritdoc />
		public int Height {
			get => height;
			set {
				height = value;
				// Any assigned height, even zero, marks the height as fixed. HeightMode can still
				// be set to something else afterwards, and that later value wins.
				HeightMode = SizeMode.Fix;
			}
		}

		/// <inheritdoc />
		public SizeMode HeightMode { get; set; }

		/// <inheritdoc />
		public float HeightPercent {
			get => throw new NotSupportedException();
			set => throw new NotSupportedException();
		}

		/// <inheritdoc />
		public LayoutGravity HorizontalLayoutGravity {
			get => throw new NotSupportedException();
			set => throw new NotSupportedException();
		}

		/// <inheritdoc />
		public LayoutGravity VerticalLayoutGravity {
			get => throw new NotSupportedException();
			set => throw new NotSupportedException();
		}

		/// <inheritdoc />
		public int Width {
			get => width;
			set {
				width = value;
				WidthMode = SizeMode.Fix;
			}
		}

		/// <inheritdoc />
		public SizeMode WidthMode { get; set; }

		/// <inheritdoc />
		public float WidthPercent {
			get => throw new NotSupportedException();
			set => throw new NotSupportedException();
		}

		#endregion
	}
}
