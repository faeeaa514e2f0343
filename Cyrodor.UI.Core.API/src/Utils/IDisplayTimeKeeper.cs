/*
 * Exposes a display time span that callers update, reset and dispose.
 */
using System;

namespace Cyrodor.UI.Core.API.Utils
{
    public interface IDisplayTimeKeeper : IDisposable
    {
        TimeSpan DisplayTime { get; }

        void Reset();
        void Update();
    }
}
