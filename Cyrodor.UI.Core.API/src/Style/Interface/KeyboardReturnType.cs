/*
 * Label choices for the keyboard's return key, such as Done or Search.
 */
namespace Cyrodor.UI.Core.API.Style.Interface
{
    public enum KeyboardReturnType
    {
        Done,
        Search,
        Go,
        Next,
        Send
    }
}
