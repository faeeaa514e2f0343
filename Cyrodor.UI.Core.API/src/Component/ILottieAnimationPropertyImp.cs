/*
 * A disposable property implementor that returns its native interface as a reference type chosen
 * by the caller.
 */
using System;
using Cyrodor.UI.Core.API.Property.Interface.Implementor;

namespace Cyrodor.UI.Core.API.Component
{
    public interface ILottieAnimationPropertyImp : IPropertyImplementor, IDisposable
    {
        T GetNativeInterface<T>() where T : class;
    }
}
