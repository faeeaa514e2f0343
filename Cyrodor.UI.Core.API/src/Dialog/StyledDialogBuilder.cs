using System;
using System.Collections.Generic;
using System.Linq;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.Style;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Container;
using Cyrodor.UI.Core.API.Utils;
using Cyrodor.UI.Core.Resources;

namespace Cyrodor.UI.Core.API.Dialog
{
    public class StyledDialogBuilder : SystemDialogBuilder
    {
        private const int SPACER_SIZE = 15;
        /// <summary>
        /// Shared by every instance; the parameterless constructor copies it.
        /// </summary>
        private static StyledDialogStyle _defaultStyle;

        private readonly StyledDialogStyle dialogStyle;
        /// <summary>
        /// These are set during Build: dialog at its start, backgroundImage by ApplyBackground, and
        /// editText only when a text field is configured. Click handlers created in Build read
        /// these fields when clicked.
        /// </summary>
        private ImageElement backgroundImage;
        private CustomDialog dialog;
        private EditTextElement editText;

        public StyledDialogBuilder()
        {
            dialogStyle = DefaultStyle;
        }

        public StyledDialogBuilder(StyledDialogStyle style)
        {
            dialogStyle = style;
        }
        
        public static StyledDialogStyle DefaultStyle
        {
            get
            {
                // While a TestBuilder is set, this returns null, so builders created then have no
                // style. Build returns through the TestBuilder before the style is used.
                return TestBuilder != null ? null : _defaultStyle;
            }
            set
            {
                _defaultStyle = value;
            }
        }

        public StyledDialogBackground Background { get; private set; }

        public IUIElement CustomIcon { get; private set; }

        public Image Image { get; private set; }

        public new StyledDialogBuilder AddButton(DialogButton button)
        {
            base.AddButton(button);
            return this;
        }

        public new StyledDialogBuilder AddButtons(params DialogButton[] buttons)
        {
            base.AddButtons(buttons);
            return this;
        }

        public override IDialog Build()
        {
            if (TestBuilder != null)
            {
                return TestBuilder.Build(this);
            }

            // PaddingBottom is forced to 0 because the bottom spacer added below supplies the
            // bottom padding.
            dialog = new CustomDialog(dialogStyle.DialogStyle)
            {
                IsDismissible = IsDismissible,
                OnCancel = DefaultCancelAction,
                PaddingBottom = 0
            };

            // we want to allow all clicks on the dialog without letting them pass through.
            // this action will not do anything but it will prevent closing the dialog when clicking on the edges
            dialog.SetClickAction(() => { }, true);

            // ApplyBackground returns false when the background gives no gradient, color or image,
            // including when none was set. The style's default background is then stored in
            // Background and applied instead.
            if (!ApplyBackground(Background))
            {
                Background = dialogStyle.DefaultBackground;
                ApplyBackground(Background);   // dialogStyle.DefaultBackground can never be null
            }

            // Must come after the dialog is created: this adds the dismiss image to the dialog,
            // and its click handler closes that dialog.
            var dismissImage = CreateDismissImage();

            var elementsToAdd = new List<IUIElement>();

            var topSpacer = new UIElement.UIElement
            {
                Height = 10,
                Width = 1
            };

            // We must do this, otherwise the constraints will not work properly
            dialog.AddChild(topSpacer);

            // The order in which elements are added here is their top-to-bottom order in the
            // finished dialog.
            if (CustomIcon != null)
            {
                elementsToAdd.Add(CustomIcon);
            }

            if (Image != null)
            {
                var imageElement = new ImageElement(dialogStyle.ImageStyle)
                {
                    Image = Image,
                    ContentMode = ContentMode.AspectFit
                };
                elementsToAdd.Add(imageElement);
            }

            if (Title != null)
            {
                var textElement = new TextElement(dialogStyle.TitleStyle)
                {
                    Text = Title
                };
                elementsToAdd.Add(textElement);
            }

            if (Message != null)
            {
                var textElement = new TextElement(dialogStyle.MessageStyle)
                {
                    Text = Message
                };
                elementsToAdd.Add(textElement);
            }

            if (TextField != null)
            {
                // Kept in a field so the button handlers can read the entered text when clicked.
                editText = new EditTextElement(dialogStyle.TextInputStyle)
                {
                    MaxCharacter = TextField.MaxInputLength,
                    Text = TextField.DefaultInputValue
                };
                elementsToAdd.Add(editText);
            }

            // Never empty, because CreateButtons adds a default Cancel button when none are
            // configured, so Buttons[0] further down always exists.
            IReadOnlyList<IButtonElement> Buttons = CreateButtons();

            elementsToAdd.AddRange(Buttons);

            // Example: with a style PaddingBottom of 40 the spacer is 25 high, and with the
            // 15-unit gap above it the content ends 40 below the last button. With a PaddingBottom
            // of 0 it is 1 high.
            var bottomSpacer = new UIElement.UIElement
            {
                Height = dialogStyle.DialogStyle.PaddingBottom == 0 ? 1 : dialogStyle.DialogStyle.PaddingBottom - SPACER_SIZE,
                Width = 1
            };
            elementsToAdd.Add(bottomSpacer);

            elementsToAdd.ForEach(element => dialog.AddChild(element));

            // Clone is called only after every child has been added, and ApplyTo only after all
            // constraints, including those for the background image, are set.
            var constraintSet = new SCConstraintSet();
            constraintSet.Clone(dialog);

            // A null target stands for the dialog itself. The top spacer is pinned to the dialog's
            // top, and each later element is centered and hung 15 below the one above it.
            constraintSet.Connect(topSpacer, ConstraintSide.Top, null, ConstraintSide.Top);

            IUIElement topItem = topSpacer;

            // When a dismiss image exists, it sits below the top spacer, 10 from the right edge,
            // and the column starts below it instead.
            if (dismissImage != null)
            {
                constraintSet.Connect(dismissImage, ConstraintSide.Top, topSpacer, ConstraintSide.Bottom);
                constraintSet.Connect(dismissImage, ConstraintSide.Right, null, ConstraintSide.Right, 10);
                topItem = dismissImage;
            }

            foreach (IUIElement element in elementsToAdd)
            {
                constraintSet.CenterHorizontally(element, null);
                constraintSet.Connect(element, ConstraintSide.Top, topItem, ConstraintSide.Bottom, SPACER_SIZE);
                topItem = element;
            }

            // The first button is passed so that an AboveButtons image can stop at the top of the
            // buttons.
            AdjustBackgroundImage(constraintSet, topSpacer, bottomSpacer, Buttons[0]);

            constraintSet.ApplyTo(dialog);

            return dialog;
        }

        // this is to let us change the return type - not a huge fan of the pattern,
        // but I see no other way of doing it easily
        public new StyledDialogBuilder ClearButtons()
        {
            base.ClearButtons();
            return this;
        }

        public StyledDialogBuilder SetBackground(StyledDialogBackground background)
        {
            Background = background;
            return this;
        }

        public StyledDialogBuilder SetCustomIcon(IUIElement customIcon)
        {
            CustomIcon = customIcon;
            return this;
        }

        // this is to let us change the return type - not a huge fan of the pattern,
        // but I see no other way of doing it easily
        public new StyledDialogBuilder SetDefaultCancelAction(Action action)
        {
            base.SetDefaultCancelAction(action);
            return this;
        }

        public StyledDialogBuilder SetImage(Image image)
        {
            Image = image;
            return this;
        }

        // this is to let us change the return type - not a huge fan of the pattern,
        // but I see no other way of doing it easily
        public new StyledDialogBuilder SetIsDismissible(bool isDismissible)
        {
            base.SetIsDismissible(isDismissible);
            return this;
        }

        // this is to let us change the return type - not a huge fan of the pattern,
        // but I see no other way of doing it easily
        public new StyledDialogBuilder SetMessage(string message)
        {
            base.SetMessage(message);
            return this;
        }

        // this is to let us change the return type - not a huge fan of the pattern,
        // but I see no other way of doing it easily
        public new StyledDialogBuilder SetTextField(DialogTextField textField)
        {
            base.SetTextField(textField);
            return this;
        }

        // this is to let us change the return type - not a huge fan of the pattern,
        // but I see no other way of doing it easily
        public new StyledDialogBuilder SetTitle(string title)
        {
            base.SetTitle(title);
            return this;
        }

        /// <summary>
        /// Sets the background image's vertical extent, inset by the border width. In a wrap-height
        /// dialog it runs from the top spacer to the first button or to the bottom spacer.
        /// Otherwise it runs from the dialog's top edge to the first button or to the dialog's
        /// bottom edge. Does nothing when no background image exists.
        /// </summary>
        private void AdjustBackgroundImage(SCConstraintSet constraintSet, IUIElement topItem,
            IUIElement bottomItem, IButtonElement firstButton)
        {
            if (backgroundImage != null)
            {
                var isAboveButtons = Background.ImageType == DialogBackgroundImageType.AboveButtons;
                constraintSet.ConstrainHeight(backgroundImage, -1);

                if (dialog.HeightMode == SizeMode.Wrap)
                {
                    constraintSet.Connect(backgroundImage, ConstraintSide.Top, topItem, ConstraintSide.Top, dialogStyle.DialogStyle.BorderWidth);

                    if (isAboveButtons)
                    {
                        constraintSet.Connect(backgroundImage, ConstraintSide.Bottom, firstButton, ConstraintSide.Top, 0);
                    }
                    else
                    {
                        constraintSet.Connect(backgroundImage, ConstraintSide.Bottom, bottomItem, ConstraintSide.Bottom, dialogStyle.DialogStyle.BorderWidth);
                    }
                }
                else
                {
                    constraintSet.Connect(backgroundImage, ConstraintSide.Top, null, ConstraintSide.Top, dialogStyle.DialogStyle.BorderWidth);
                    if (isAboveButtons)
                    {
                        constraintSet.Connect(backgroundImage, ConstraintSide.Bottom, firstButton, ConstraintSide.Top, 0);
                    }
                    else
                    {
                        constraintSet.Connect(backgroundImage, ConstraintSide.Bottom, null, ConstraintSide.Bottom, dialogStyle.DialogStyle.BorderWidth);
                    }
                }
            }
        }

        /// <summary>
        /// Uses the gradient in preference to the color, then adds any image as a dialog child.
        /// Returns true when any of these was applied, and false for a null or empty background.
        /// </summary>
        private bool ApplyBackground(StyledDialogBackground background)
        {
            var didApply = false;

            if (background?.Gradient != null)
            {
                dialog.GradientInfo = background.Gradient;
                didApply = true;
            }
            else if (background?.Color != null)
            {
                dialog.BackgroundColor = background.Color;
                didApply = true;
            }

            if (background?.Image != null)
            {
                var isAboveButtons = background.ImageType == DialogBackgroundImageType.AboveButtons;
                var originalCorners = dialogStyle.DialogStyle.CornersWithRadius;
                // Clears the BottomLeft and BottomRight flags from the style's rounded corners by
                // subtraction, each only when it is set, so no other bit changes. With all corners
                // rounded, an AboveButtons image keeps only the other corners rounded, since its
                // bottom edge meets the first button.
                var cornersWithPros = (Corners)((int)originalCorners
                    - (originalCorners.HasFlag(Corners.BottomLeft) ? (int)Corners.BottomLeft : 0) // Remove the corner radius from the image
                    - (originalCorners.HasFlag(Corners.BottomRight) ? (int)Corners.BottomRight : 0));
                backgroundImage = new ImageElement
                {
                    WidthMode = SizeMode.MatchParent,
                    HeightMode = SizeMode.None,
                    ContentMode = ContentMode.Fill,
                    CornerRadius = dialogStyle.DialogStyle.CornerRadius,
                    CornersWithRadius = isAboveButtons ? cornersWithPros : originalCorners,
                    Image = background.Image,
                    Opacity = background.ImageOpacity,
                    MarginLeft = dialogStyle.DialogStyle.BorderWidth,
                    MarginRight = dialogStyle.DialogStyle.BorderWidth
                };

                dialog.AddChild(backgroundImage);
                didApply = true;
            }

            return didApply;
        }

        /// <summary>
        /// Checks the buttons and orders them: regular buttons keep their order and come first, and
        /// the single Cancel button goes last.
        /// </summary>
        private List<IButtonElement> CreateButtons()
        {
            var regularButtons = Buttons.Safe().Where(b => b.Style != DialogButtonStyle.Cancel).ToArray();
            var cancelButton = Buttons.Safe().Where(b => b.Style == DialogButtonStyle.Cancel).ToArray();

            // More than one Cancel button throws. Only regular buttons must have non-blank text,
            // so a Cancel button may have none.
            if (cancelButton.Length > 1)
            {
                throw new ArgumentException("List of buttons cannot contain more than 1 buttons with style DialogButtonStyle.Cancel", nameof(Buttons));
            }
            if (Array.Exists(regularButtons, b => string.IsNullOrWhiteSpace(b.Text)))
            {
                throw new ArgumentException("Cannot have a button with a style other than DialogButtonStyle.Cancel without Text.", nameof(Buttons));
            }

            // An empty list gets one Cancel button labelled CyrodorStrings.Cancel that runs
            // DefaultCancelAction.
            if (Buttons == null || Buttons.Count == 0)
            {
                cancelButton = new[]
                {
                    new DialogButton(CyrodorStrings.Cancel, DialogButtonStyle.Cancel, DefaultCancelAction)
                };
            }

            var buttons = new List<IButtonElement>(regularButtons.Length + cancelButton.Length);
            buttons.AddRange(Array.ConvertAll(regularButtons, button => MakeButton(dialogStyle, button)));
            if (cancelButton.Length != 0)
            {
                buttons.Add(MakeButton(dialogStyle, cancelButton.FirstOrDefault()));
            }

            return buttons;
        }

        /// <summary>
        /// Returns null when the dialog is not dismissible or the style has no dismiss image.
        /// Otherwise clicking the image closes the dialog, then runs OnCancel, which Build set to
        /// DefaultCancelAction.
        /// </summary>
        private IImageElement CreateDismissImage()
        {
            ImageElement dismissImage = null;

            if (IsDismissible && dialogStyle.DismissImage != null)
            {
                dismissImage = new ImageElement(dialogStyle.DismissImageStyle)
                {
                    Image = dialogStyle.DismissImage,
                    ContentMode = ContentMode.AspectFill
                };

                dismissImage.SetClickAction(() =>
                {
                    dialog.Close();
                    dialog.OnCancel?.Invoke();
                }, true);

                dialog.AddChild(dismissImage);
            }

            return dismissImage;
        }

        /// <summary>
        /// Used only for non-Cancel buttons. It first passes the edit text's current text to the
        /// text field's completion callback, then runs the button's own callback. Without a text
        /// field, only the callback runs.
        /// </summary>
        private void InputActionWrapper(Action callback)
        {
            if (editText != null)
            {
                TextField?.ActionOnCompletion?.Invoke(editText.Text);
            }
            if (callback != null)
            {
                callback();
            }
        }

        /// <summary>
        /// Cancel buttons share the Normal style; any other unlisted DialogButtonStyle value throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        private ButtonElement MakeButton(StyledDialogStyle style, DialogButton button)
        {
            ButtonElementStyle buttonStyle;
            switch (button.Style)
            {
                case DialogButtonStyle.Normal:
                case DialogButtonStyle.Cancel:
                    buttonStyle = style.NormalButtonStyle;
                    break;

                case DialogButtonStyle.Destructive:
                    buttonStyle = style.DestructiveButtonStyle;
                    break;

                case DialogButtonStyle.Important:
                    buttonStyle = style.ImportantButtonStyle;
                    break;

                default:
                    throw new ArgumentOutOfRangeException();
            }

            ButtonElement buttonElement = new ButtonElement(buttonStyle)
            {
                Text = button.Text
            };

            buttonElement.SetClickAction(() =>
            {
                // The dialog is closed before any callback and disposed after them, so callbacks
                // run while it is closed but not yet disposed.
                dialog?.Close();
                if (button.Style != DialogButtonStyle.Cancel)
                {
                    // Manage callback for the button click
                    InputActionWrapper(button.Callback);
                }
                else
                {
                    // If the style is DialogButtonStyle.Cancel, only the button's own callback is invoked
                    button.Callback?.Invoke();
                }
                dialog?.Dispose();
            }, true);

            return buttonElement;
        }
    }
}
