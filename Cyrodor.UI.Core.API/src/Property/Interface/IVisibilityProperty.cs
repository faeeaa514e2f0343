/*
 * Controls how an element shows: a float opacity plus a Visibility state.
 */
namespace Cyrodor.UI.Core.API.Property.Interface
{
    public interface IVisibilityProperty
    {
        float Opacity { get; set; }
        Visibility Visibility { get; set; }
    }
}
