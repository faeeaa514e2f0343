/*
 * A disposable pool whose size is read and set per integer view type.
 */
using System;

namespace Cyrodor.UI.Core.API.Component
{
    public interface ICollectionElementViewPool : IDisposable
    {
        int GetPoolSize(int viewType);
        void SetPoolSize(int viewType, int size);
    }
}
