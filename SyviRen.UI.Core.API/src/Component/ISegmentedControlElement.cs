/*
 * A container with a titled segmented control; SetupSegmentedControl takes the title, the segments
 * and the index that starts active, with description text.
 */
using System.Collections.Generic;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Container;

namespace SyviRen.UI.Core.API.Component
{
    public interface ISegmentedControlElement : IUIElementContainer
    {
        void SetupSegmentedControl(string title, List<SegmentedControlItem> segments, int currentActiveIndex);
        ITextElement Title { get; }
        ITextElement Description { get; }
    }
}
