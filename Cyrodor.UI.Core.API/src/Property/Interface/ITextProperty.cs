/*
 * Holds an element's text and a read-only measured text width.
 */
namespace Cyrodor.UI.Core.API.Property.Interface
{
    public interface ITextProperty
    {
        int TextWidth { get; }
        string Text { get; set; }
    }
}
