/*
 * Exposes whether auto-rotate is enabled, and an event carrying a bool when it toggles.
 */
using System;

namespace Cyrodor.UI.Core.API.Component
{
    public interface IAutoRotateDetector
    {
        event EventHandler<bool> OnAutoRotateToggle;
        bool AutoRotateEnabled { get; }
    }
}
