/*
 * Where a scrolled item snaps: nowhere, top, middle or bottom.
 */
namespace Cyrodor.UI.Core.API.Property.Interface
{
    public enum ScrollSnapPosition
	{
		None,
		Top,
		Middle,
		Bottom
	}
}
