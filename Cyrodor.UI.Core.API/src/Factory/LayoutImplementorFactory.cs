/*
 * Holds the layout implementor factory, resolved from the service locator the first time the type
 * is used.
 */
using Cyrodor.UI.Core.API.Service;

namespace Cyrodor.UI.Core.API.Factory
{
public class LayoutImplementorFactory
{
public static ILayoutImplementorFactory Instance { get; private set; }

static LayoutImplementorFactory()
{
Instance = ServiceLocator.GetService<ILayoutImplementorFactory>();
}
}
}
