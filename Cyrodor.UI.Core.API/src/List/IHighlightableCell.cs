/*
 * A cell that reacts to being selected and to being deselected.
 */
namespace Cyrodor.UI.Core.API.List
{
    public interface IHighlightableCell
    {
        void OnCellDeselection();
        void OnCellSelection();
    }
}
