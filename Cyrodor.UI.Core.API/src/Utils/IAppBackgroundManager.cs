/*
 * Reports whether the app is in the background and raises an event when that changes.
 */
using System;

namespace Cyrodor.UI.Core.API.Utils
{
    public interface IAppBackgroundManager
    {
        bool IsInBackground { get; }

        event EventHandler<bool> IsInBackgroundChanged;
    }
}
