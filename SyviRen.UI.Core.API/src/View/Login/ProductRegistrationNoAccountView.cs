/*
 * Builds a fixed, black-background screen that asks the user to create an account to register, and
 * exposes its create-account and cancel buttons through the view's interface. The content is a
 * packed vertical stack inside a scroll area: zero-height elements on either side of a centred
 * title, then a centred column of buttons. Colours and button styles are fixed values here, not
 * ones read from a brand-selected getter.
 */
namespace SyviRen.UI.Core.API.View.Login {
	using Cyrodor.UI.Core.API.View;
	using SyviRen.UI.Core.API.Controller.Login;
	using SyviRen.UI.Core.API.Values;
	using Cyrodor.UI.Core.API.UIElement.Container;
	using Cyrodor.UI.Core.API.Property.Interface;
	using SyviRen.UI.Core.Resources;
	using Cyrodor.UI.Core.API.UIElement;

	/// <summary>
	/// Product registration screen when user is not logged in.
	/// </summary>
	public class ProductRegistrationNoAccountView: BaseView, IProductRegistrationNoAccountView {
		/// <summary>
		/// Gets the create account button.
		/// </summary>
		/// <value>The create account button.</value>
		public IButtonElement CreateAccountButton { get; private set; }

		/// <summary>
		/// Gets the cancel action button.
		/// </summary>
		/// <value>The cancel action button.</value>
		public IButtonElement CancelButton { get; private set; }

		/// <summary>
		/// Creates the ui elements.
		/// </summary>
		protected override void CreateUIElements() {
			this.View.BackgroundColor = Colors.Black;

			VerticalScrollElement scrollableContainer = new VerticalScrollElement();
			this.View.AddChild (scrollableContainer);

			UIElementStackContainer container = new UIElementStackContainer (ContainerStyle.LoginMainContainer) {
				Orientation = Orientation.VERTICAL,
				Distribution = Distribution.PACKED
			};
			scrollableContainer.AddChild (container);

			// An empty element of zero height; it draws nothing and adds no height of its own to
			// the stack.
			container.AddChild (new UIElement.UIElement {
				Height = 0
			});

			container.AddChild (new TextElement {
				Text = Strings.CreateAccountToRegisterText,
				HorizontalLayoutGravity = LayoutGravity.CENTER,
				Font = Fonts.SEMIBOLD.WithSize(FontDimensions.XXLARGE_FONT_SIZE),
				TextColor = Colors.WhiteColor,
				WidthPercent = Dimensions.LOGIN_WIDTH_PERCENTAGE,
			});

			container.AddChild (new UIElement.UIElement {
				Height = 0
			});

			// The column is LOGIN_WIDTH_PERCENTAGE wide, the same as the title, and both buttons
			// fill it with MATCH_PARENT, so they share one width.
			UIElementStackContainer buttonContainer = new UIElementStackContainer {
				Orientation = Orientation.VERTICAL,
				HorizontalLayoutGravity = LayoutGravity.CENTER,
				WidthPercent = Dimensions.LOGIN_WIDTH_PERCENTAGE
			};
			container.AddChild (buttonContainer);

			// Both buttons get the same top margin, which spaces the first from the title and the
			// second from the first.
			this.CreateAccountButton = new ButtonElement(ButtonStyle.GradientBackground) {
				Text =  Strings.CreateAccountButtonText,
				MarginTop = MarginDimensions.BUTTON_MARGIN,
				WidthMode = SizeMode.MATCH_PARENT,
			};
			buttonContainer.AddChild(this.CreateAccountButton);

			this.CancelButton = new ButtonElement(ButtonStyle.ColoredBorder) {
				Text = Strings.CancelLabel,
				WidthMode = SizeMode.MATCH_PARENT,
				MarginTop = MarginDimensions.BUTTON_MARGIN
			};
			buttonContainer.AddChild (this.CancelButton);
		}
	}
}
