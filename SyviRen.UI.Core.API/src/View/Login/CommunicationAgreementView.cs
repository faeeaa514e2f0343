/*
 * Builds the communication opt-in screen when CreateViewContent runs. A vertical scroller holds a
 * centred stack, and that stack holds three things in order: a padded block of checkboxes, a small
 * consent text, and a bottom-aligned pair of buttons. The checkboxes and buttons are public
 * properties with private setters, so only this class assigns them, and they stay null until
 * CreateViewContent has run. The brand, read once from AppType.Brand, decides how many checkboxes
 * appear and whether button labels are upper-cased. All colours, button styles and the loader
 * style come from the CommunicationAgreementColors singleton.
 */
using Communication.Galaxie;
using SyviRen.UI.Core.API.Component;
using SyviRen.UI.Core.API.Controller.Login;
using SyviRen.UI.Core.API.Values;
using SyviRen.UI.Core.API.Values.ColorGetters.Login;
using SyviRen.UI.Core.Resources;
using Cyrodor.UI.Core.API.Behavior.Style;
using Cyrodor.UI.Core.API.Model.Style;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.Style.Interface;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Container;

namespace SyviRen.UI.Core.API.View.Login
{
	public class CommunicationAgreementView : LoadView, ICommunicationAgreementView
	{
		/// <summary>
		/// The auto-property initializer runs once, when the view instance is constructed, so the
		/// loading style is taken from the colours singleton at that moment rather than on each
		/// read.
		/// </summary>
		protected override ILoadingBehaviourStyle LoaderStyle
		{ get; } = CommunicationAgreementColors.GetInstance().LoadingStyle;

		public IButtonElement ContactUsButton { get; private set; }
		public IButtonElement ContinueButton { get; private set; }
		public CheckboxItem SKNewsletterCheckBox { get; private set; }
		public CheckboxItem SKOffersCheckBox { get; private set; }
		public CheckboxItem CyrodorOffersCheckBox { get; private set; }

		protected override void CreateViewContent()
		{
			// The brand is read once here and reused below for the extra checkbox and the label
			// casing, so one build cannot mix brand branches.
			bool isCyrodor = AppType.Brand == AppBrand.CYRODOR;
			ICommunicationAgreementColors colors = CommunicationAgreementColors.GetInstance();

			View.BackgroundColor = colors.Background;

			VerticalScrollElement outerScroller = new VerticalScrollElement();

			View.AddChild(outerScroller);

			UIElementStackContainer mainContainer = new UIElementStackContainer(ContainerStyle.LoginMainContainer)
			                                        {
				                                        Orientation = Orientation.VERTICAL,
				                                        Distribution = Distribution.CENTER
			                                        };

			outerScroller.AddChild(mainContainer);

			// A zero-height placeholder is added as the first child of the centred stack; it takes
			// up no space itself but is part of the child list the stack distributes.
			mainContainer.AddChild(new UIElement { Height = 0 });

			// This block holds the checkboxes. Its width is a percentage of the parent, and with
			// relative height it grows with however many checkboxes are added (two or three,
			// depending on brand).
			UIElementStackContainer container = new UIElementStackContainer
			                                    {
			                                    	WidthPercent = Dimensions.LOGIN_WIDTH_PERCENTAGE,
			                                    	HorizontalLayoutGravity = LayoutGravity.CENTER,
			                                    	HeightMode = SizeMode.RELATIVE,
			                                    	Orientation = Orientation.VERTICAL,
			                                    	PaddingTop = 20,
			                                    	PaddingBottom = 20
			                                    };

			mainContainer.AddChild(container);

			SKNewsletterCheckBox = new CheckboxItem
			                       {
			                       	WidthMode = SizeMode.FILL,
			                       	HeightMode = SizeMode.RELATIVE
			                       };
			// CreateView is called only after the initializer has set the sizing, and before the
			// item is added to the container, so the item is fully built when it joins the layout.
			SKNewsletterCheckBox.CreateView(Strings.CommunicationSKNewsletterText);
			container.AddChild(SKNewsletterCheckBox);

			// The second and third checkboxes carry MarginTop, while the first sits directly under
			// the container's 20-unit top padding.
			SKOffersCheckBox = new CheckboxItem
			                   {
			                   	WidthMode = SizeMode.FILL,
			                   	HeightMode = SizeMode.RELATIVE,
			                   	MarginTop = MarginDimensions.MEDIUM_MARGIN
			                   };
			SKOffersCheckBox.CreateView(Strings.CommunicationSKOffersText);
			container.AddChild(SKOffersCheckBox);

			// The third opt-in exists only for the CYRODOR brand, so this property stays null for
			// other brands and callers must check it before use.
			if (isCyrodor)
			{
				CyrodorOffersCheckBox = new CheckboxItem
				                         {
				                         	WidthMode = SizeMode.FILL,
				                         	HeightMode = SizeMode.RELATIVE,
				                         	MarginTop = MarginDimensions.MEDIUM_MARGIN
				                         };
				CyrodorOffersCheckBox.CreateView(Strings.CommunicationCyrodorOffersText);
				container.AddChild(CyrodorOffersCheckBox);
			}

			// The consent text goes into mainContainer, not into the checkbox block, so it sits
			// below that block with the same percentage width and 20 units of padding beneath it.
			mainContainer.AddChild(new TextElement
								  {
			                      	Text = Strings.SpecialOffersConsentText,
			                      	WidthPercent = Dimensions.LOGIN_WIDTH_PERCENTAGE,
			                      	HorizontalLayoutGravity = LayoutGravity.CENTER,
			                      	Font = Fonts.NORMAL.WithSize(FontDimensions.SMALL_FONT_SIZE),
			                      	TextColor = colors.SpecialOffersConsentText,
			                      	TextAlignment = TextAlignment.CENTER,
			                      	PaddingBottom = 20
			                      });

			// END vertical gravity places the button block at the bottom end of its slot in the
			// centred stack.
			UIElementStackContainer buttonContainer = new UIElementStackContainer
			                                          {
			                                          	Orientation = Orientation.VERTICAL,
			                                          	HorizontalLayoutGravity = LayoutGravity.CENTER,
			                                          	VerticalLayoutGravity = LayoutGravity.END,
			                                          	WidthPercent = Dimensions.LOGIN_WIDTH_PERCENTAGE
			                                          };

			mainContainer.AddChild(buttonContainer);

			// For non-CYRODOR brands the label is upper-cased with the current culture's rules;
			// for CYRODOR the resource text is shown as is.
			ContactUsButton = new ButtonElement(colors.ContactUsButtonStyle)
			                  {
			                  	Text = isCyrodor ? Strings.SpecialOffersContactUsButtonText : Strings.SpecialOffersContactUsButtonText.ToUpper(),
			                  	WidthMode = SizeMode.FILL
			                  };
			buttonContainer.AddChild(ContactUsButton);

			// Only this second button gets BUTTON_MARGIN on top, which separates it from the
			// contact button above it.
			ContinueButton = new ButtonElement(colors.ContinueButtonStyle)
			                 {
			                 	Text = isCyrodor ? Strings.Continue : Strings.Continue.ToUpper(),
			                 	WidthMode = SizeMode.FILL,
			                 	MarginTop = MarginDimensions.BUTTON_MARGIN
			                 };
			buttonContainer.AddChild(ContinueButton);
		}
	}
}
