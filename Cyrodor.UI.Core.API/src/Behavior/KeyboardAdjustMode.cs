/*
 * Enumerates two keyboard adjustment modes: AdjustNothing and AdjustResize.
 */
namespace Cyrodor.UI.Core.API.Behavior
{
    public enum KeyboardAdjustMode
    {
        AdjustNothing,
        AdjustResize
    }
}
