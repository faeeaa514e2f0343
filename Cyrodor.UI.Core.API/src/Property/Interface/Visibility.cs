/*
 * Element visibility states: Visible, Invisible or Gone, kept as separate values.
 */
namespace Cyrodor.UI.Core.API.Property.Interface
{
    public enum Visibility
    {
        Visible,
        Invisible,
        Gone
    }
}
