/*
 * Light or dark on-screen keyboard appearance for text input.
 */
namespace Cyrodor.UI.Core.API.Style.Interface
{
    public enum KeyboardAppearance
    {
        Light,
        Dark
    }
}
