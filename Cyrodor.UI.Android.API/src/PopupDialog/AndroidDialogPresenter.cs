/*
 * Queues popup dialogs, keyed by their builder, and shows them one at a time in the current
 * Android activity. Show adds a builder with no dialog yet and then calls ShowFirst, or waits for
 * the activity monitor to report an activity. ShowFirst claims the busy flag and posts MakeDialog
 * to the UI thread, which builds the layout and stores the built dialog against its builder. A
 * button tap, a cancel or DismissDialog removes the entry, clears busy and shows the next queued
 * builder. lockObject guards the queue and the busy flag, while creating, showing and dismissing
 * dialogs go through the UI thread queue.
 */
using Android.App;
using Android.Content;
using Android.Runtime;
using Java.Interop;
using Cyrodor.UI.Android.API.Monitor;
using Cyrodor.UI.Core.API.Graphic;
using Cyrodor.UI.Core.API.Logging;
using Cyrodor.UI.Core.API.PopupDialog;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.Style;
using Cyrodor.UI.Core.API.Style.Interface;
using Cyrodor.UI.Core.API.Threading;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Container;
using Cyrodor.UI.Core.API.Utils;
using Cyrodor.UI.Core.Resources;
using System;
using System.Collections.Generic;
using System.Linq;
using Object = Java.Lang.Object;
using View = Android.Views.View;

namespace Cyrodor.UI.Android.API.PopupDialog
{
    using Dialog = global::Android.App.Dialog;

    public class AndroidDialogPresenter : IDialogPresenter, IDisposable
    {
        #region Private Fields

        /// <summary>
        /// Layout sizes shared by the dialog elements: BUTTON_HEIGHT for each button and for the
        /// two-button row, PADDING_SIZE for side insets and the title's top padding, SEPARATOR_SIZE
        /// for divider thickness and the text field border, and SPACER_SIZE for vertical gaps.
        /// </summary>
        private const int BUTTON_HEIGHT = 50;
        private const int PADDING_SIZE = 30;
        private const int SEPARATOR_SIZE = 1;
        private const int SPACER_SIZE = 15;

        /// <summary>
        /// Queue from each builder to its dialog. A null value marks a builder that is queued but
        /// not built yet, and ShowFirst only builds the entry at index 0.
        /// </summary>
        private readonly DialogDictionary<PopupDialogBuilder, Dialog> activeDialogs = new DialogDictionary<PopupDialogBuilder, Dialog>(5);
        private readonly IActivityMonitor activityMonitor;
        /// <summary>
        /// Shared by every button built here, so a change to it affects all dialogs.
        /// </summary>
        private readonly ButtonElementStyle buttonStyle = new ButtonElementStyle { PaddingBottom = 0 };
        private readonly object lockObject = new object();
        /// <summary>
        /// Captures the singleton at construction. Property changes on it reach later dialogs, but
        /// AndroidPopupStyle.ResetToDefaultValues swaps in a new instance that this field does not
        /// see.
        /// </summary>
        private readonly AndroidPopupStyle style = AndroidPopupStyle.Instance;
        private readonly IUIThreadQueue uiThread;

        /// <summary>
        /// Activity that new dialogs are created in, refreshed by Show and by the activity monitor
        /// handler.
        /// </summary>
        private Activity activity = null;
        /// <summary>
        /// Text field of the most recently built dialog that had one; InputActionWrapper reads it
        /// when a non-cancel button is tapped.
        /// </summary>
        private EditTextElement editText = null;
        /// <summary>
        /// True from the moment ShowFirst claims a builder until a dismissal. It stops a second
        /// post while the first entry's dialog is still null and being built.
        /// </summary>
        private bool busy = false;

        #endregion Private Fields

        #region Public Constructors

        public AndroidDialogPresenter(IActivityMonitor activityMonitor, IUIThreadQueue uiThreadQueue)
        {
            this.activityMonitor = activityMonitor ?? throw new ArgumentNullException(nameof(activityMonitor));
            uiThread = uiThreadQueue ?? throw new ArgumentNullException(nameof(uiThreadQueue));
        }

        #endregion Public Constructors

        #region Public Methods

        /// <summary>
        /// Empties the whole queue but dismisses only the dialog stored at index 0, the one entry
        /// ShowFirst builds. Dismissal runs on the UI thread outside the lock, and a null captured
        /// value (empty queue or nothing built yet) makes it a no-op.
        /// </summary>
        public void DismissAllDialogs()
        {
            Dialog activeDialog = null;

            lock (lockObject)
            {
                if (activeDialogs.Count != 0)
                {
                    activeDialog = activeDialogs[0];
                    activeDialogs.Clear();
                }

                busy = false;
            }

            uiThread.Call(() => activeDialog?.Dismiss());
        }

        /// <summary>
        /// Removes the builder's entry and frees the busy flag, dismisses its dialog on the UI
        /// thread if one was built, then lets ShowFirst present the next queued builder. A null
        /// builder is ignored.
        /// </summary>
        public void DismissDialog(PopupDialogBuilder builder)
        {
            if (builder != null)
            {
                Dialog activeDialog;
                bool dialogsRemain;

                lock (lockObject)
                {
                    activeDialog = activeDialogs.Extract(builder);
                    // The remaining count is read inside the lock, so the decision to show the
                    // next dialog matches the state right after removal.
                    dialogsRemain = activeDialogs.Count != 0;
                    busy = false;
                }

                uiThread.Call(() => activeDialog?.Dismiss());

                if (dialogsRemain)
                {
                    ShowFirst();
                }
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public PopupDialogBuilder[] GetDialogs()
        {
            lock (lockObject)
            {
                return activeDialogs.GetKeysArray();
            }
        }

        /// <summary>
        /// A builder already in the queue is not added again, so repeated calls neither duplicate
        /// it nor reset its built dialog.
        /// </summary>
        public void Show(PopupDialogBuilder builder)
        {
            activity = activityMonitor.CurrentActivity;

            lock (lockObject)
            {
                if (!activeDialogs.Contains(builder))
                {
                    activeDialogs.Add(builder, null);
                }
            }

            // Without an activity nothing can be built, so the entry stays queued until the
            // monitor's PropertyChanged event triggers ShowFirst.
            if (activityMonitor.CurrentActivity != null)
            {
                ShowFirst();
            }
            else
            {
                Logs.Info("AndroidPopupDialog-ShowDialog: activity is null, setting dialog data info...", "cyrodor_ui_android");
                activityMonitor.PropertyChanged += ActivityMonitorOnPropertyChanged;
            }
        }

        #endregion Public Methods

        #region Protected Methods

        /// <summary>
        /// Only the text field element is released; dialogs still in the queue are not dismissed
        /// here.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                editText?.Dispose();
                editText = null;
            }
        }

        /// <summary>
        /// Builds the dialog for a builder and records it in the queue. ShowFirst calls it through
        /// the UI thread queue, and it relies on the activity field having been set.
        /// </summary>
        protected virtual Dialog MakeDialog(PopupDialogBuilder builder)
        {
            IList<DialogButton> buttons = builder.Buttons;
            // Buttons are split so that the single allowed cancel button is always placed after
            // the regular ones.
            DialogButton[] regularButtons = (from b in buttons.Safe() where b.Style != DialogButtonStyle.Cancel select b).ToArray();
            DialogButton[] cancelButtons = (from b in buttons.Safe() where b.Style == DialogButtonStyle.Cancel select b).ToArray();

            if (cancelButtons.Length > 1)
            {
                throw new ArgumentException(@"List of buttons cannot contain more than 1 buttons with style DialogButtonStyle.Cancel", nameof(buttons));
            }

            // Only non-cancel buttons must have text; a cancel button may be blank.
            if (regularButtons.Any(b => string.IsNullOrWhiteSpace(b.Text)))
            {
                throw new ArgumentException(@"Cannot have a button with a style other than DialogButtonStyle.Cancel without Text.", nameof(buttons));
            }

            // With a null or empty button list, a default cancel button that runs
            // DefaultCancelAction is supplied, so the dialog still has a way to close.
            if (buttons == null || buttons.Count == 0)
            {
                cancelButtons = new DialogButton[] { new DialogButton(CyrodorStrings.Cancel, DialogButtonStyle.Cancel, builder.DefaultCancelAction) };
            }

            var buttonCount = regularButtons.Length + cancelButtons.Length;
            var dialog = new Dialog(activity, Resource.Style.CustomAlertDialog);
            // IsDismissible decides whether a tap outside the dialog cancels it.
            dialog.SetCanceledOnTouchOutside(builder.IsDismissible);

            var root = new ConstraintContainer { BackgroundColor = style.BackgroundColor };
            // Elements are collected top to bottom (title, message, optional text field, spacer,
            // separator, buttons), and this order becomes the vertical chain.
            var content = new List<IUIElement>(5);

            if (builder.Title != null)
            {
                var titleTextElement = new TextElement
                {
                    Text = builder.Title,
                    Font = style.TitleFont,
                    TextAlignment = TextAlignment.Center,
                    WidthMode = SizeMode.MatchParent,
                    PaddingTop = PADDING_SIZE,
                    PaddingRight = PADDING_SIZE,
                    PaddingLeft = PADDING_SIZE,
                    TextColor = style.TitleColor
                };

                content.Add(titleTextElement);
            }

            if (builder.Message != null)
            {
                var messageTextElement = new TextElement
                {
                    Text = builder.Message,
                    Font = style.MessageFont,
                    TextAlignment = TextAlignment.Center,
                    WidthMode = SizeMode.MatchParent,
                    PaddingTop = SPACER_SIZE,
                    PaddingRight = PADDING_SIZE,
                    PaddingLeft = PADDING_SIZE,
                    TextColor = style.MessageColor
                };

                content.Add(messageTextElement);
            }

            DialogTextField textField = builder.TextField;

            if (textField != null)
            {
                var textFieldSpacer = new UIElement { WidthMode = SizeMode.MatchParent, Height = SPACER_SIZE };
                content.Add(textFieldSpacer);

                // Overwrites the presenter-wide editText, so it refers to the latest dialog built
                // with a text field.
                editText = new EditTextElement
                {
                    BorderColor = style.TextFieldBorderColor,
                    BorderWidth = SEPARATOR_SIZE,
                    WidthMode = SizeMode.MatchParent,
                    BackgroundColor = style.TextFieldBackgroundColor,
                    Padding = 5,
                    MarginRight = PADDING_SIZE,
                    MarginLeft = PADDING_SIZE,
                    MaxCharacter = textField.MaxInputLength,
                    Text = textField.DefaultInputValue
                };

                content.Add(editText);
            }

            var alertContentSpacer = new UIElement { WidthMode = SizeMode.MatchParent, Height = SPACER_SIZE };
            content.Add(alertContentSpacer);

            var seperator = new UIElement { WidthMode = SizeMode.MatchParent, Height = SEPARATOR_SIZE, BackgroundColor = style.SeperatorColor };
            content.Add(seperator);

            var buttonElements = new List<IButtonElement>(buttonCount);

            foreach (DialogButton dialogButton in regularButtons)
            {
                buttonElements.Add(MakeButton(dialogButton, builder, root));
            }

            if (cancelButtons.Length != 0)
            {
                buttonElements.Add(MakeButton(cancelButtons.FirstOrDefault(), builder, root));
            }

            // One button, or three and more, are stacked full width with a line between each, and
            // the first is bolded. For example, regular A and B plus cancel C give A, line, B,
            // line, C.
            if (buttonCount != 2)
            {
                IButtonElement firstButton = buttonElements[0];
                SetPreferred(firstButton);
                content.Add(firstButton);

                for (var i = 1; i < buttonElements.Count; i++)
                {
                    IButtonElement element = buttonElements[i];
                    var dividingLine = new UIElement { WidthMode = SizeMode.MatchParent, Height = SEPARATOR_SIZE, BackgroundColor = style.SeperatorColor };

                    content.Add(dividingLine);
                    content.Add(element);
                }
            }
            else
            {
                // Exactly two buttons sit side by side at 49% width each with a centred vertical
                // line. The bold one is the regular button when the other is cancel, and otherwise
                // the second button.
                foreach (IButtonElement button in buttonElements)
                {
                    button.WidthPercent = 0.49f;
                }

                IButtonElement firstButton = buttonElements[0], secondButton = buttonElements[1];
                SetPreferred(cancelButtons.Length != 0 ? firstButton : secondButton);
                firstButton.HorizontalLayoutGravity = LayoutGravity.End;
                secondButton.HorizontalLayoutGravity = LayoutGravity.Start;

                var buttonContainer = new ConstraintContainer { Height = BUTTON_HEIGHT, WidthMode = SizeMode.MatchParent };
                var verticalDividingLine = new UIElement { HeightMode = SizeMode.MatchParent, Width = SEPARATOR_SIZE, BackgroundColor = style.SeperatorColor, HorizontalLayoutGravity = LayoutGravity.Center };

                buttonContainer.AddChild(verticalDividingLine);
                buttonContainer.AddChild(firstButton);
                buttonContainer.AddChild(secondButton);

                content.Add(buttonContainer);
            }

            foreach (IUIElement uiElement in content)
            {
                root.AddChild(uiElement);
            }

            // Added after the content so that the content elements can be linked through it into a
            // packed vertical chain centred in root.
            var chain = new ChainElement { Height = SEPARATOR_SIZE, ChainSpread = ChainSpread.Packed, Orientation = Orientation.Vertical, Gravity = Gravity.Center };
            root.AddChild(chain);

            // The native view is attached and every child is added before the constraints are
            // cloned from root, so the cloned set covers them before the chain is created and
            // applied.
            dialog.SetContentView((View)root.NativeElement);
            root.AddedToNativeView();

            var constraints = new SCConstraintSet();
            constraints.Clone(root);
            constraints.CreateChain(chain, content.ToArray(), null);
            constraints.ApplyTo(root);

            // A back press, or a tap outside when dismissible, cancels the dialog: the entry is
            // removed and the next one shown before DefaultCancelAction runs.
            dialog.SetOnCancelListener(new OnCancelListener(() =>
            {
                DismissDialog(builder);
                builder.DefaultCancelAction.Invoke();
            }));

            lock (lockObject)
            {
                // Replacing the null placeholder marks the entry as built, so ShowFirst will not
                // build it again.
                activeDialogs[builder] = dialog;
            }

            return dialog;
        }

        #endregion Protected Methods

        #region Private Methods

        /// <summary>
        /// Reacts only to CurrentActivity changes and unsubscribes once an activity is available. A
        /// null activity leaves the handler subscribed and the queue waiting.
        /// </summary>
        private void ActivityMonitorOnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs propertyChangedEventArgs)
        {
            if (propertyChangedEventArgs.PropertyName == nameof(IActivityMonitor.CurrentActivity))
            {
                activity = activityMonitor.CurrentActivity;

                if (activity != null)
                {
                    Logs.Info("PopupDialogBase-OnCurrentActivityChanged: Displaying queued Dialog", "cyrodor_ui_android");
                    activityMonitor.PropertyChanged -= ActivityMonitorOnPropertyChanged;
                    ShowFirst();
                }
            }
        }

        /// <summary>
        /// Reports the text field's current text to the builder's completion action before running
        /// the button callback. The text comes from the presenter-wide editText, and a builder
        /// without a text field skips the report.
        /// </summary>
        private void InputActionWrapper(Action callback, PopupDialogBuilder builder)
        {
            if (editText != null)
            {
                builder.TextField?.ActionOnCompletion?.Invoke(editText.Text);
            }

            if (callback != null)
            {
                callback.Invoke();
            }
        }

        /// <summary>
        /// container is the dialog's root, which is disposed after the click has been handled.
        /// </summary>
        private ButtonElement MakeButton(DialogButton button, PopupDialogBuilder builder, UIElement container)
        {
            var buttonElement = new ButtonElement(buttonStyle)
            {
                Height = BUTTON_HEIGHT,
                WidthMode = SizeMode.MatchParent,
                Text = button.Text,
                Font = style.ButtonFont,
                VerticalLayoutGravity = LayoutGravity.Center,
                LineBreak = LineBreak.End,
                AdjustFontSizeToWidth = true
            };

            // Destructive buttons get the destructive colour; every other style gets the normal
            // button colour.
            buttonElement.SetTextColorForState(button.Style == DialogButtonStyle.Destructive ? style.DestructiveButtonColor : style.NormalButtonColor, ControlElementState.Normal);
            buttonElement.SetClickAction(() =>
            {
                // Dismissing first frees the busy flag, which may already post the next queued
                // dialog before this button's callbacks run.
                DismissDialog(builder);

                // Cancel buttons skip the text field completion, so typed text is reported only
                // for the other buttons.
                if (button.Style != DialogButtonStyle.Cancel)
                {
                    InputActionWrapper(button.Callback, builder);
                }
                else
                {
                    button.Callback?.Invoke();
                }

                container?.Dispose();
            }, true);

            return buttonElement;
        }

        /// <summary>
        /// Bolds a system font at its current size; a custom font is left unchanged, so that button
        /// gets no emphasis.
        /// </summary>
        private void SetPreferred(IButtonElement button)
        {
            if (button.Font.IsSystemFont)
            {
                button.Font = Font.MakeSystemFont(FontType.Bold, button.Font.FontSize);
            }
        }

        /// <summary>
        /// Claims the first queue entry only if its dialog is not built yet and no other dialog is
        /// in progress, then posts building and showing to the UI thread outside the lock. For
        /// example, a second Show while the first dialog is visible only queues the builder,
        /// because entry 0 already holds a dialog.
        /// </summary>
        private void ShowFirst()
        {
            PopupDialogBuilder builder = null;

            lock (lockObject)
            {
                // Get the first dialog in the queue that hasn't been displayed yet
                if (activeDialogs.Count > 0 && activeDialogs[0] == null)
                {
                    builder = activeDialogs.GetKeysArray()[0];
                }

                // Only present if not busy, it'll ensure 1 at a time
                if (builder != null && !busy)
                {
                    busy = true;
                }
                else
                {
                    builder = null;
                }
            }

            if (builder != null)
            {
                uiThread.Post(() =>
                {
                    Dialog dialog = MakeDialog(builder);
                    dialog.Show();
                });
            }
        }

        #endregion Private Methods

        #region Private Classes

        /// <summary>
        /// Adapts a managed action to Android's cancel listener interface; deriving from
        /// Java.Lang.Object lets it be handed to the Java side.
        /// </summary>
        private class OnCancelListener : Object, IDialogInterfaceOnCancelListener
        {
            #region Private Fields

            private readonly Action action;

            #endregion Private Fields

            #region Public Constructors

            public OnCancelListener(Action cancelAction)
            {
                action = cancelAction;
            }

            #endregion Public Constructors

            #region Public Methods

            public void OnCancel(IDialogInterface dialog)
            {
                action?.Invoke();
            }

            #endregion Public Methods
        }

        #endregion Private Classes
    }
}
