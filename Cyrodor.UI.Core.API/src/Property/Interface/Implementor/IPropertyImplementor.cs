/*
 * Base for property implementors: holds their native element and is disposable.
 */
using System;

namespace Cyrodor.UI.Core.API.Property.Interface.Implementor
{
    public interface IPropertyImplementor : IDisposable
    {
        INativeProperty Element { get; set; }
    }
}
