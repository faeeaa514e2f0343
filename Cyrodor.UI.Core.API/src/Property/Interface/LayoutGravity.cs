/*
 * Alignment of an element along an axis: start, center, end, or none.
 */
namespace Cyrodor.UI.Core.API.Property.Interface
{
    public enum LayoutGravity
    {
        Start,
        Center,
        End,
        None
    }
}
