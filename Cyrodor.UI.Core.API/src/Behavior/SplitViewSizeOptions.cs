/*
 * Enumerates the two ways a split view's size can be given: a fixed width or a ratio.
 */
using Cyrodor.UI.Core.API.Component;
using Cyrodor.UI.Core.API.Controller;
using Cyrodor.UI.Core.API.Graphic;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.UIElement.Container;
using Cyrodor.UI.Core.API.Utils;

namespace Cyrodor.UI.Core.API.Behavior
{
    public enum SplitViewSizeOptions
    {
        FixWidth,
        Ratio,
    }
}
