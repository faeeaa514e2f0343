using System;
using Cyrodor.UI.Core.API.Structure;

namespace Cyrodor.UI.Core.API.Property.Interface {
	/// <summary>
	/// EventArgs for layout change
	/// </summary>
	public class OnFrameChangeEventArgs : EventArgs {
		/// <summary>
		/// Layout info of element
		/// </summary>
		public Rectangle LayoutInfo { get; set; }
	}
}
