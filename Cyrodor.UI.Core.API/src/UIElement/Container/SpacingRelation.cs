/*
 * Spacing rule: equal gaps between items, or filling the remaining space.
 */
namespace Cyrodor.UI.Core.API.UIElement.Container
{
    public enum SpacingRelation
    {
        EqualSpacing,
        FillRemainingSpace
    }
}
