/*
 * Creates property implementors for native elements. Creators are stored per implementor type,
 * then per element type, and set up through AddProperty. MakeProperty tries the element's exact
 * runtime type, then its base types, then the service locator. It then attaches the element to the
 * result.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.Property.Interface.Implementor;
using Cyrodor.UI.Core.API.Service;

namespace Cyrodor.UI.Core.API.Factory
{
public class PropertyImplementorFactory
{
public static PropertyImplementorFactory Instance { get; }

static PropertyImplementorFactory()
{
Instance = new PropertyImplementorFactory();
}

/// <summary>
/// Keyed first by implementor type, then by element type, with a creator for each pair.
/// </summary>
private readonly Dictionary<Type, Dictionary<Type, Func<IPropertyImplementor>>> typeDictionnary = new Dictionary<Type, Dictionary<Type, Func<IPropertyImplementor>>>();

public void AddProperty<TProperty>(Type componentType, Func<IPropertyImplementor> createPropertyImp) where TProperty : class, IPropertyImplementor
{
Dictionary<Type, Func<IPropertyImplementor>> propDictionnary;
if (!typeDictionnary.TryGetValue(typeof(TProperty), out propDictionnary))
{
propDictionnary = new Dictionary<Type, Func<IPropertyImplementor>>();
typeDictionnary.Add(typeof(TProperty), propDictionnary);
}

// Dictionary.Add throws ArgumentException if a creator for the same element type and implementor
// type already exists.
propDictionnary.Add(componentType, createPropertyImp);
}

public TProperty MakeProperty<TProperty>(INativeProperty element) where TProperty : class, IPropertyImplementor
{
TProperty result = null;

Dictionary<Type, Func<IPropertyImplementor>> propDictionary;
if (typeDictionnary.TryGetValue(typeof(TProperty), out propDictionary))
{
Func<IPropertyImplementor> createImp;
if (propDictionary.TryGetValue(element.GetType(), out createImp))
{
// The cast throws InvalidCastException if the registered creator returns an implementor of another
// type.
result = (TProperty) createImp();
}
                else
                {
                    result = FindParentTypePropertyImplementor<TProperty>(element, propDictionary);
                }
}

if (result == null)
{
// Used when no creator matches the element type or any of its base types.
result = ServiceLocator.GetService<TProperty>();
}

// Throws NullReferenceException if neither a creator nor the service locator produced a result.
result.Element = element;
return result;
}

private TProperty FindParentTypePropertyImplementor<TProperty>(INativeProperty element, Dictionary<Type, Func<IPropertyImplementor>> propDictionary)
{
var currentType = element.GetType().GetTypeInfo().BaseType;

Func<IPropertyImplementor> createImp = null;

// Walks up the inheritance chain until a registered type is found or the chain ends above object.
// A failed TryGetValue leaves createImp null.
while (currentType != null && !propDictionary.TryGetValue(currentType, out createImp))
{
currentType = currentType.GetTypeInfo().BaseType;
}

if (currentType != null && createImp != null)
{
// Caches the creator found for an ancestor under the exact element type. Example: with a creator
// for A and an element of type B deriving from A, later B lookups hit directly.
propDictionary.Add(element.GetType(), createImp);
return (TProperty) createImp();
}

return default(TProperty);
}
}
}
