using AndroidX.RecyclerView.Widget;

namespace Cyrodor.UI.Android.API.Property
{
    /// <summary>
    /// Snaps a collection to the item nearest the start after a scroll, one item at a time at most.
    /// </summary>
    internal class CollectionSnapHelper : LinearSnapHelper
    {
    }
}
