namespace Cyrodor.UI.Core.API.UIElement
{
    /// <summary>
    /// Use this type to choose the Apple sign in button appearence.
    /// </summary>
    public enum AppleButtonTheme
    {
        /// <summary>
        /// Dark is the default value.
        /// </summary>
        Dark,
        Light
    }
}
