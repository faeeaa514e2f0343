/*
 * Exposes an element's X and Y position as read-write float coordinates.
 */
namespace Cyrodor.UI.Core.API.Property.Interface
{
    public interface IPositionProperty
    {
        float X { get; set; }
        float Y { get; set; }
    }
}
