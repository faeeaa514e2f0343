namespace Cyrodor.UI.Core.API.Dialog
{
    /// <summary>
    /// Specify how the background image will be resized.
    /// </summary>
    public enum DialogBackgroundImageType
    {
        /// <summary>
        /// Image will be resized to the dialog screen size.
        /// </summary>
        Full,

        /// <summary>
        /// Image will be resized to fit the dialog above focusables.
        /// </summary>
        AboveButtons
    }
}
