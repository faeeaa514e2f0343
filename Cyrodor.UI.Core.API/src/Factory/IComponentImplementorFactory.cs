/*
 * Registers component implementations by Type. Each entry is a function that builds an IDisposable
 * from a string-keyed dictionary, and AddComponent and ReplaceComponent take that same shape.
 * MakeComponent and MakeNativeObject produce instances, and EnableLayoutDebug switches on layout
 * debugging.
 */
using System;
using System.Collections.Generic;
using Cyrodor.UI.Core.API.Property.Interface;

namespace Cyrodor.UI.Core.API.Factory
{
    public interface IComponentImplementorFactory
    {
        void AddComponent(Type componentType, Func<Dictionary<string, object>, IDisposable> createComponent);

        void EnableLayoutDebug();

        void ReplaceComponent(Type componentType, Func<Dictionary<string, object>, IDisposable> createComponent);

        TType MakeComponent<TType>() where TType : class;

        /// <summary>
        /// additionalInfo defaults to null, so callers may omit it.
        /// </summary>
        IDisposable MakeNativeObject(INativeProperty element, Dictionary<string, object> additionalInfo = null);
    }
}
