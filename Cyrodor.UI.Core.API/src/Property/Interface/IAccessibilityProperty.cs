/*
 * An accessibility label and element flag, together with whatever IEnabled adds.
 */
using Cyrodor.UI.Core.API.UIElement;

namespace Cyrodor.UI.Core.API.Property.Interface
{
    public interface IAccessibilityProperty : IEnabled
    {
        string AccessibilityLabel { get; set; }
        bool IsAccessibilityElement { get; set; }
    }
}
