/*
 * Casts the provider's result to T, so a type mismatch throws InvalidCastException.
 */
using System;

// ReSharper disable once CheckNamespace
namespace System
{
	public static class ServiceProviderExtensions
	{
		public static T GetService<T>(this IServiceProvider provider)
		{
			return (T) provider.GetService(typeof(T));
		}
	}
}
