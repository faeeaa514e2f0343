/*
 * Gives a section view an integer Position that callers can both read and assign.
 */
namespace SyviRen.Core.View.HomeCollectionViews
{
    public interface ISectionView {
        int Position { get; set; }
    }
}
