/*
 * Creates collection element view pools, which ICollectionProperty.ShareViewPool accepts.
 */
using Cyrodor.UI.Core.API.Component;

namespace Cyrodor.UI.Core.API.Factory
{
    public interface IViewPoolFactory
    {
        ICollectionElementViewPool CreateCollectionElementViewPool();
    }
}
