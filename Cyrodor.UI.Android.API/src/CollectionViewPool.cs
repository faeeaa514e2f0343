/*
 * Adapts the RecyclerView recycled-view pool to ICollectionElementViewPool; GetPoolSize reports
 * how many views of a type are held now, while SetPoolSize sets the maximum kept.
 */
using AndroidX.RecyclerView.Widget;
using Cyrodor.UI.Core.API.Component;

namespace Cyrodor.UI.Android.API {
    public class CollectionViewPool : RecyclerView.RecycledViewPool, ICollectionElementViewPool {
        public int GetPoolSize(int viewType) {
            return GetRecycledViewCount(viewType);
        }

        public void SetPoolSize(int viewType, int size) {
            SetMaxRecycledViews(viewType, size);
        }
    }
}
