/*
 * Static holder for the component implementor factory. It stays null until something assigns it.
 */
using Cyrodor.UI.Core.API.Service;

namespace Cyrodor.UI.Core.API.Factory
{
	public static class ComponentImplementorFactory
	{
		public static IComponentImplementorFactory Instance { get; set; }
	}
}
