/*
 * Alignment positions along an axis: start, center and end.
 */
namespace Cyrodor.UI.Core.API.Property.Interface
{
    public enum Gravity
    {
        Start,
        Center,
        End
    }
}
