/*
 * Gives a container a settable name for debugging.
 */
namespace Cyrodor.UI.Core.API.UIElement.Container
{
    public interface IContainerDebugName
    {
        string Name { get; set; }
    }
}
