/*
 * Exposes the native element behind a property as an IDisposable.
 */
using System;

namespace Cyrodor.UI.Core.API.Property.Interface
{
    public interface INativeProperty
    {
        IDisposable NativeElement { get; }
    }
}
