/*
 * Line break modes: none, end, middle, start, or word wrap.
 */
namespace Cyrodor.UI.Core.API.Style.Interface
{
    public enum LineBreak
    {
        None,
        End,
        Middle,
        Start,
        WordWrap
    }
}
