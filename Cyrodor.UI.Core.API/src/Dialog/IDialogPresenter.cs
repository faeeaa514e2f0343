namespace Cyrodor.UI.Core.API.Dialog
{
    /// <summary>
    /// Defines a contract for presenting dialogs to the user, overlaying the underlying view.
    /// </summary>
    public interface IDialogPresenter
    {
        /// <summary>
        /// Determines whether the presenter is already presenting one or more dialogs.
        /// </summary>
        bool IsPresentingDialog { get; }

        /// <summary>
        /// Dismisses the specified dialog.
        /// </summary>
        /// <param name="dialog">The dialog. It cannot be null.</param>
        /// <returns><c>true</c> if the dialog was dismissed from presenter, <c>false</c> otherwise. Dialogs can be dismissed from the presented or from the animation stack if they is both being animated in and are already queued to be animated out.</returns>
        /// <exception cref="System.ArgumentNullException"><paramref name="dialog"/> is null.</exception>
        bool Dismiss(IDialog dialog);

        /// <summary>
        /// Dismisses the current visible dialog.
        /// </summary>
        /// <returns><c>true</c> if the current dialog was dismissed from presenter, <c>false</c> otherwise. Dialogs can be dismissed from the presented or from the animation stack if they is both being animated in and are already queued to be animated out.</returns>
        bool DismissCurrentDialog();

        /// <summary>
        /// Show a dialog to the user. This can be triggered at any point on the screen lifetime (e.g. Before or after <see cref="ViewContainerLifecycle.Created"/>).
        /// <para/>
        /// If this method is executed several times without the dialogs being dismissed, the new dialogs will be queued to present after the current dialogs are dismissed.
        /// </summary>
        /// <param name="dialog">The dialog. It cannot be null.</param>
        /// <exception cref="System.ArgumentNullException"><paramref name="dialog"/> is null.</exception>
        void Show(IDialog dialog);
    }
}
