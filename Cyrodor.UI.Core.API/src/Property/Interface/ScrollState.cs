/*
 * Scroll phases: idle, following a touch, or moving in a fling.
 */
namespace Cyrodor.UI.Core.API.Property.Interface
{
    public enum ScrollState
	{
		Idle,
		TouchScroll,
		Fling
	}
}
