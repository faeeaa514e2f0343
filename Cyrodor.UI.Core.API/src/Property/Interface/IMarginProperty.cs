/*
 * Per-side margins that can be read and set. Margin is write-only, and SetMargin takes left, top,
 * right and bottom in that order.
 */
namespace Cyrodor.UI.Core.API.Property.Interface
{
    public interface IMarginProperty
    {
        int Margin { set; }
        int MarginBottom { get; set; }
        int MarginLeft { get; set; }
        int MarginRight { get; set; }
        int MarginTop { get; set; }

        void SetMargin(int left, int top, int right, int bottom);
    }
}
