using System;
using System.Diagnostics.CodeAnalysis;
using Cyrodor.UI.Core.API.Controller;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.Utils;

namespace Cyrodor.UI.Core.API.Behavior
{
    /// <summary>
    /// Keyboard behavior controls.
    /// </summary>
    public abstract class KeyboardBaseBehavior : IBehavior
    {
        #region Properties

        private KeyboardAdjustMode adjustMode;

        /// <summary>
        /// Gets or sets the keyboard adjust mode.
        /// </summary>
        /// <value>The keyboard adjust mode.</value>
        public KeyboardAdjustMode AdjustMode
        {
            get => adjustMode;
            set
            {
                adjustMode = value;
                // Every assignment reapplies the mode, even when the value is unchanged.
                OnAdjustModeChange(adjustMode);
            }
        }

        /// <inheritdoc />
        public IController Controller { get; set; }

        /// <inheritdoc />
        public abstract IUIElement HeightAjustingElement { protected get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the next animation will be skipped.
        /// </summary>
        /// <value>A value indicating whether the next animation will be skipped.</value>
        public bool SkipNextAnimation { get; set; }

        /// <summary>
        /// Called when keyboard visibility changed.
        /// </summary>
        /// <value>Called when keyboard visibility changed.</value>
        public Action<bool> OnKeyboardVisibilityChanged { get; set; }

        #endregion

        #region IBehavior implementation

        /// <inheritdoc />
        public virtual void OnCreate()
        {
        }

        /// <inheritdoc />
        public virtual void Pause()
        {
            // The keyboard is closed whenever the screen pauses.
            DismissKeyboard();
        }

        /// <inheritdoc />
        public virtual void Resume()
        {
            // Reapplies the current mode on resume, since a subclass may need to restore window
            // settings after a pause.
            OnAdjustModeChange(adjustMode);
        }

        #endregion

        #region Dispose

        /// <inheritdoc />
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion

        #region IBehavior Implementation

        /// <inheritdoc />
        public void DoBinding(Binding bindingView)
        {
        }

        /// <inheritdoc />
        public void PauseTransitionComplete()
        {
        }

        /// <inheritdoc />
        public void ResumeTransitionComplete()
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Dismisses the keyboard.
        /// </summary>
        public abstract void DismissKeyboard();

        /// <summary>
        /// Initialize the specified container and responders.
        /// </summary>
        /// <param name="container">Container.</param>
        /// <param name="responders">Responders.</param>
        public abstract void Initialize(IUIElement container, params IUIElement[] responders);

        /// <summary>
        /// Shows the keyboard.
        /// </summary>
        /// <param name="responderIndex">Responder index.</param>
        public abstract void ShowKeyboard(int responderIndex);

        /// <summary>
        /// Raises the adjust mode change event.
        /// </summary>
        /// <param name="adjustMode">Adjust mode.</param>
        protected abstract void OnAdjustModeChange(KeyboardAdjustMode adjustMode);

        /// <summary>
        /// Releases all resource used by this <see cref="KeyboardBaseBehavior"/> object.
        /// </summary>
        /// <param name="disposing">If set to <c>true</c> disposing.</param>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Only the references held here are cleared; subclasses override Dispose(bool) to
                // release their own state.
                Controller = null;
                OnKeyboardVisibilityChanged = null;
            }
        }

        #endregion

        #region Constructor
        /// <inheritdoc />
        [SuppressMessage("ReSharper", "EmptyConstructor")]
        protected KeyboardBaseBehavior()
        {
        }
        #endregion

    }
}
