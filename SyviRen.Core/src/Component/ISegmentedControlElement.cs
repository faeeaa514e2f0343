using System.Collections.Generic;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Container;

namespace SyviRen.Core.Component
{
	/// <summary>
	/// Container with a title, a description and a row of segments, one of which is active.
	/// </summary>
	public interface ISegmentedControlElement : IUIElementContainer
    {
        /// <summary>
        /// Gets the title.
        /// </summary>
        /// <value>The title text element.</value>
		ITextElement Title { get; }

		/// <summary>
		/// Gets the description.
		/// </summary>
		/// <value>The description text element.</value>
		ITextElement Description { get; }

		/// <summary>
		/// Setups the segmented control.
		/// </summary>
		/// <returns>The segmented control.</returns>
		/// <param name="title">Title.</param>
		/// <param name="segments">Segments.</param>
		/// <param name="currentActiveIndex">Current index.</param>
		void SetupSegmentedControl (string title, List<SegmentedControlItem> segments, int currentActiveIndex);
    }
}
