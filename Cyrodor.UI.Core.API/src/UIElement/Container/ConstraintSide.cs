/*
 * Element edges a constraint can attach to, either absolute or start and end.
 */
namespace Cyrodor.UI.Core.API.UIElement.Container
{
    public enum ConstraintSide
    {
        Left,
        Right,
        Top,
        Bottom,
        Start,
        End
    }
}
