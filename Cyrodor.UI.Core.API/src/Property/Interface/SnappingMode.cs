/*
 * Scroll snapping choices: disabled, snap to position, or one page at a time.
 */
namespace Cyrodor.UI.Core.API.Property.Interface
{
    public enum SnappingMode
	{
		SnappingDisabled,
		SnapToPosition,
		SinglePage
	}
}
