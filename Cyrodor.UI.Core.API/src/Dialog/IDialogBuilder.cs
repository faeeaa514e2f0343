namespace Cyrodor.UI.Core.API.Dialog
{
    /// <summary>
    /// Represents a builder for defining an <see cref="IDialog"/>.
    /// </summary>
    public interface IDialogBuilder
    {
        /// <summary>
        /// Creates the dialog from the builder's settings.
        /// </summary>
        IDialog Build();
    }
}
