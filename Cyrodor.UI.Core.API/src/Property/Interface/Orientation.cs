/*
 * The two layout directions an element can use: horizontal or vertical.
 */
namespace Cyrodor.UI.Core.API.Property.Interface
{
    public enum Orientation
    {
        Horizontal,
        Vertical,
    }
}
