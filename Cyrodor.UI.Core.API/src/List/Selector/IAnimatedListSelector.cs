/*
 * Receives the selected cell, which is typed only as object.
 */
namespace Cyrodor.UI.Core.API.List.Selector
{
    public interface IAnimatedListSelector
    {
        void SelectedCell(object cell);
    }
}
