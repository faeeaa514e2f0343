/*
 * Supplies the Android CollectionViewPool when the core requests a collection element view pool;
 * each call returns a new pool.
 */
using Cyrodor.UI.Android.API.Component;

namespace Cyrodor.UI.Android.API.Factory
{
    public class ViewPoolFactory: Core.API.Factory.IViewPoolFactory
    {
        public Core.API.Component.ICollectionElementViewPool CreateCollectionElementViewPool()
        {
            return new CollectionViewPool();
        }
    }
}
