/*
 * A home collection section view whose position can be read and set.
 */
namespace SyviRen.UI.Core.API.View.HomeCollectionViews
{
    public interface ISectionView
    {
        int Position { get; set; }
    }
}
