/*
 * How children are spaced: None or EqualSpacing.
 */
namespace Cyrodor.UI.Core.API.Property.Interface
{
    public enum Distribution
    {
        None,
        EqualSpacing
    }
}
