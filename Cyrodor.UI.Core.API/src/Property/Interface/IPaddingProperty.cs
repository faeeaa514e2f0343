/*
 * Per-side padding that can be read and set. Padding is write-only, and SetPadding takes left,
 * top, right and bottom in that order.
 */
namespace Cyrodor.UI.Core.API.Property.Interface
{
    public interface IPaddingProperty
    {
        int Padding { set; }
        int PaddingBottom { get; set; }
        int PaddingLeft { get; set; }
        int PaddingRight { get; set; }
        int PaddingTop { get; set; }

        void SetPadding(int left, int top, int right, int bottom);
    }
}
