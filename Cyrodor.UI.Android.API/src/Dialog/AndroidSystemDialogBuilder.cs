/*
 * Builds an Android dialog from a SystemDialogBuilder description. Build checks the button list,
 * then stacks the title, the message, an optional text field, spacers and separators into a
 * constraint container. It lays the buttons out either as a vertical stack or as a side-by-side
 * pair, and chains every row vertically. Clicking a button closes the dialog, hands any text-field
 * input to the field's completion action for non-Cancel buttons, runs the button callback and
 * disposes the container. The text field is kept in an instance field so the click handlers and
 * Dispose can reach it after Build returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Cyrodor.UI.Android.API.Monitor;
using Cyrodor.UI.Core.API.Dialog;
using Cyrodor.UI.Core.API.Graphic;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.Style;
using Cyrodor.UI.Core.API.Style.Interface;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Container;
using Cyrodor.UI.Core.API.Utils;
using Cyrodor.UI.Core.Resources;
using Object = Java.Lang.Object;


namespace Cyrodor.UI.Android.API.Dialog
{
	public class AndroidSystemDialogBuilder : ISystemDialogBuilder
	{
		#region Dialog properties

		/// <summary>
		/// Height of every dialog button and of the row that holds a two-button layout.
		/// </summary>
		private const int BUTTON_HEIGHT = 50;
		/// <summary>
		/// Horizontal padding or margin for the title, message and text field, and the top padding
		/// of the title.
		/// </summary>
		private const int PADDING_SIZE = 30;

		/// <summary>
		/// Thickness of every separator line, and also the height of the vertical chain element.
		/// </summary>
		private const int SEPARATOR_SIZE = 1;
		/// <summary>
		/// Height of the blank spacer rows and the top padding of the message.
		/// </summary>
		private const int SPACER_SIZE = 15;

		private readonly IActivityMonitor activityMonitor;

		/// <summary>
		/// Shared by every button this builder creates; its bottom padding is zeroed in the
		/// constructor.
		/// </summary>
		private readonly ButtonElementStyle buttonStyle;

		/// <summary>
		/// Captured once from the singleton, so a later
		/// AndroidSystemDialogStyle.ResetToDefaultValues does not change what this builder uses.
		/// </summary>
		private readonly AndroidSystemDialogStyle style;

		/// <summary>
		/// Text field from the most recent Build call; button clicks read its text and Dispose
		/// releases it.
		/// </summary>
		private EditTextElement editText = null;

		#endregion


		#region Public API

		public AndroidSystemDialogBuilder(IActivityMonitor activityMonitor)
		{
			style = AndroidSystemDialogStyle.Instance;
			buttonStyle = new ButtonElementStyle()
			              {
				              PaddingBottom = 0
			              };

			this.activityMonitor = activityMonitor ?? throw new ArgumentNullException(nameof(activityMonitor));
		}

		public IDialog Build(SystemDialogBuilder builder)
		{
			// With no current activity there is nothing to attach the dialog to, so the caller
			// gets null instead of an exception.
			var currentActivity = activityMonitor.CurrentActivity;
			if (currentActivity == null)
			{
				return null;
			}

			var dialog = new AndroidSystemDialog(currentActivity, Resource.Style.CustomAlertDialog)
			             {
				             OnCancel = builder.DefaultCancelAction
			             };
			dialog.SetCanceledOnTouchOutside(builder.IsDismissible);

			var buttonList = builder.Buttons;
			var regularStyleButtons = buttonList.Safe()
			                                    .Where(b => b.Style != DialogButtonStyle.Cancel)
			                                    .ToArray();
			var cancelStyleButtons = buttonList.Safe()
			                                   .Where(b => b.Style == DialogButtonStyle.Cancel)
			                                   .ToArray();

			// Only one Cancel-style button is allowed, and it is always placed after all regular
			// buttons.
			if (cancelStyleButtons.Length > 1)
			{
				throw new ArgumentException(
					"List of buttons cannot contain more than 1 buttons with style DialogButtonStyle.Cancel",
					"buttons");
			}

			if (regularStyleButtons.Any(b => string.IsNullOrWhiteSpace(b.Text)))
			{
				throw new ArgumentException(
					"Cannot have a button with a style other than DialogButtonStyle.Cancel without Text.",
					"buttons");
			}

			// The default Cancel button is added only when no buttons were given. buttonCount
			// below includes it, so an empty list yields 1 and the single-column layout.
			if (buttonList == null || buttonList.Count == 0)
			{
				cancelStyleButtons = new[]
				                     {
					                     new DialogButton(CyrodorStrings.Cancel, DialogButtonStyle.Cancel,
					                                      builder.DefaultCancelAction)
				                     };
			}


			var buttonCount = regularStyleButtons.Length + cancelStyleButtons.Length;

			var container = new ConstraintContainer()
			                {
				                BackgroundColor = style.BackgroundColor,
				                WidthMode = SizeMode.MatchParent,
				                HeightMode = SizeMode.Wrap
			                };

			var childList = new List<IUIElement>(5);

			if (builder.Title != null)
			{
				var title = new TextElement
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
				childList.Add(title);
			}

			if (builder.Message != null)
			{
				var message = new TextElement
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
				childList.Add(message);
			}

			var field = builder.TextField;
			if (field != null)
			{
				// Spacer row above the text field, present only when a field is requested.
				childList.Add(new UIElement
				              {
					              WidthMode = SizeMode.MatchParent,
					              Height = SPACER_SIZE
				              });

				editText = new EditTextElement
				           {
					           BorderColor = style.TextFieldBorderColor,
					           BorderWidth = 1,
					           WidthMode = SizeMode.MatchParent,
					           BackgroundColor = style.TextFieldBackgroundColor,
					           Padding = 5,
					           MarginRight = PADDING_SIZE,
					           MarginLeft = PADDING_SIZE,
					           MaxCharacter = field.MaxInputLength,
					           Text = field.DefaultInputValue
				           };
				childList.Add(editText);
			}

			var intermediate = new UIElement
			                   {
				                   WidthMode = SizeMode.MatchParent,
				                   Height = SPACER_SIZE
			                   };
			childList.Add(intermediate);

			var horizontalSeparator = new UIElement
			                          {
				                          WidthMode = SizeMode.MatchParent,
				                          Height = SEPARATOR_SIZE,
				                          BackgroundColor = style.SeperatorColor
			                          };
			childList.Add(horizontalSeparator);


			var buttons = new List<IButtonElement>(buttonCount);

			foreach (var button in regularStyleButtons)
			{
				buttons.Add(MakeButton(button, builder, container, dialog));
			}

			if (cancelStyleButtons.Length != 0)
			{
				buttons.Add(MakeButton(cancelStyleButtons.FirstOrDefault(), builder, container, dialog));
			}


			// Any count other than exactly two stacks the buttons vertically with a separator line
			// between each pair, and the first one is bolded. Regular buttons come before the
			// Cancel-style one, e.g. [A, B, Cancel] gives A, line, B, line, Cancel.
			if (buttonCount != 2)
			{
				var button = buttons[0];
				SetPreferred(button);
				childList.Add(button);

				for (int i = 1, n = buttons.Count; i < n; ++i)
				{
					var submittedButton = buttons[i];

					childList.Add(new UIElement
					              {
						              WidthMode = SizeMode.MatchParent,
						              Height = SEPARATOR_SIZE,
						              BackgroundColor = style.SeperatorColor
					              });
					childList.Add(submittedButton);
				}
			}
			else
			{
				foreach (var button in buttons)
				{
					// 0.49 leaves a small gap between the two buttons for the centered vertical
					// separator.
					button.WidthPercent = 0.49f;
				}

				var cancelButton      = buttons[0];
				var acceptButton      = buttons[1];
				var buttonContainer = new ConstraintContainer()
				                            {
					                            Height = BUTTON_HEIGHT,
					                            WidthMode = SizeMode.MatchParent
				                            };

				var buttonVerticalSeparator = new UIElement()
				                              {
					                              HeightMode = SizeMode.MatchParent,
					                              Width = SEPARATOR_SIZE,
					                              BackgroundColor = style.SeperatorColor,
					                              HorizontalLayoutGravity = LayoutGravity.Center
				                              };

				// With one regular and one Cancel-style button, buttons[0] is the regular one and
				// gets bolded; with two regular buttons, buttons[1] is bolded.
				SetPreferred(cancelStyleButtons.Length != 0 ? cancelButton : acceptButton);

				// buttons[0] is pinned to the start edge and buttons[1] to the end edge.
				cancelButton.HorizontalLayoutGravity = LayoutGravity.Start;
				acceptButton.HorizontalLayoutGravity = LayoutGravity.End;

				buttonContainer.AddChild(buttonVerticalSeparator);
				buttonContainer.AddChild(cancelButton);
				buttonContainer.AddChild(acceptButton);

				childList.Add(buttonContainer);
			}


			foreach (var child in childList)
			{
				container.AddChild(child);
			}

			// The chain element is added to the container but not to childList; it is passed to
			// CreateChain separately from the rows being chained.
			var vertChain = new ChainElement
			                {
				                Height = SEPARATOR_SIZE,
				                ChainSpread = ChainSpread.Spread,
				                Orientation = Orientation.Vertical,
				                Gravity = Gravity.Center
			                };
			container.AddChild(vertChain);

			// The container is attached as the dialog's content and notified before any
			// constraints are applied.
			dialog.SetContentView(container.NativeElement);
			container.AddedToNativeView();


			// The set starts as a copy of the container's current constraints, adds one vertical
			// chain over childList in insertion order, and is written back, so rows appear in the
			// order they were added above.
			var set = new SCConstraintSet();
			set.Clone(container);

			set.CreateChain(vertChain, childList.ToArray(), null);

			set.ApplyTo(container);


			// Cancelling the dialog, for example with a touch outside when it is dismissible, runs
			// the builder's default cancel action.
			dialog.SetOnCancelListener(new OnCancelListener(() =>
			                                                {
				                                                builder.DefaultCancelAction.Invoke();
			                                                }));
			return dialog;
		}


		#endregion

		#region dispose

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			// With disposing false nothing is released.
			if( disposing )
			{
				editText?.Dispose();
				editText = null;
			}
		}

		#endregion


		#region Internals

		/// <summary>
		/// Gets the current text value from the edit text field and sends it to the defined callback
		/// before calling the button callback
		/// </summary>
		/// <param name="callback"></param>
		/// <param name="builder"></param>
		private void InputActionWrapper(Action callback, SystemDialogBuilder builder)
		{
			// Without a text field only the button callback runs. The text is read after
			// MakeButton has already closed the dialog.
			if( editText != null )
			{
				builder.TextField?.ActionOnCompletion?.Invoke(editText.Text);
			}

			callback?.Invoke();
		}

		/// <summary>
		/// Adapts a managed Action to Android's cancel listener interface; deriving from
		/// Java.Lang.Object lets the instance be passed to the Java side.
		/// </summary>
		private class OnCancelListener : Object, IDialogInterfaceOnCancelListener
		{
			private readonly Action action;

			public OnCancelListener(Action cancelAction)
			{
				action = cancelAction;
			}

			public void OnCancel(IDialogInterface dialog)
			{
				action?.Invoke();
			}
		}

		private ButtonElement MakeButton(DialogButton  button,	SystemDialogBuilder builder, UIElement container, IDialog dialog)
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
			// Only Destructive buttons get the destructive color, and only for the normal state;
			// Cancel and regular buttons use the normal color.
			buttonElement.SetTextColorForState(button.Style == DialogButtonStyle.Destructive
				                                   ? style.DestructiveButtonColor
				                                   : style.NormalButtonColor, ControlElementState.Normal);

			// On click the dialog closes first, then input is reported and the callback runs, and
			// the container is disposed last. Cancel-style buttons skip the text-field completion
			// action.
			buttonElement.SetClickAction(() =>
			                             {
				                             dialog.Close();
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
		/// Bolds a button by swapping in a bold system font of the same size; a button with a
		/// non-system font is left unchanged.
		/// </summary>
		private void SetPreferred(IButtonElement button)
		{
			if (button.Font.IsSystemFont)
			{
				button.Font = Font.MakeSystemFont(FontType.Bold, button.Font.FontSize);
			}
		}

		#endregion
	}
}
