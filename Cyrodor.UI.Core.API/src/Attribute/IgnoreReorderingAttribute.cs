/*
 * Marker attribute with no data, allowed on any target.
 */
using System;

namespace Cyrodor.UI.Core.API.Attribute
{
	[AttributeUsage(AttributeTargets.All)]
	public class IgnoreReorderingAttribute : global::System.Attribute
	{
		public IgnoreReorderingAttribute()
		{
		}
	}
}
