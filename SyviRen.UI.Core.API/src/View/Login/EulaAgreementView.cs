/*
 * Builds the licence-agreement screen when CreateViewContent runs. A vertical scroller holds a
 * centred stack with a title text between two zero-height placeholders, followed by a block of
 * three full-width buttons: licence, privacy policy and accept. The buttons are exposed as
 * properties with private setters and stay null until CreateViewContent has run. The brand, read
 * from AppType.Brand, picks the title font weight and whether the accept label is upper-cased.
 * Colours and styles come from the EulaAgreementColors singleton.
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
	public class EulaAgreementView : LoadView, IEulaAgreementView
	{
		protected override ILoadingBehaviourStyle LoaderStyle
		{ get; } = EulaAgreementColors.GetInstance().LoadingStyle;

		public IButtonElement AcceptButton { get; private set; }
		public IButtonElement EulaButton { get; private set; }
		public IButtonElement PrivacyPolicyButton { get; private set; }

		protected override void CreateViewContent()
		{
			bool isCyrodor = AppType.Brand == AppBrand.CYRODOR;
			IEulaAgreementColors colors = EulaAgreementColors.GetInstance();

			View.BackgroundColor = colors.Background;

			VerticalScrollElement outerScroller = new VerticalScrollElement();

			View.AddChild(outerScroller);

			UIElementStackContainer mainContainer = new UIElementStackContainer(ContainerStyle.LoginMainContainer)
			                                        {
				                                        Orientation = Orientation.VERTICAL,
				                                        Distribution = Distribution.CENTER
			                                        };

			outerScroller.AddChild(mainContainer);

			// Zero-height placeholders are added before and after the title, so the title is
			// bracketed by two empty children in the centred stack.
			mainContainer.AddChild(new UIElement { Height = 0 });

			// The title font is NORMAL for CYRODOR and SEMIBOLD for other brands, both at XXLARGE
			// size.
			mainContainer.AddChild(new TextElement
			                       {
			                       	Text = Strings.EulaAndPrivacyPolicyAgreementText,
			                       	HorizontalLayoutGravity = LayoutGravity.CENTER,
			                       	Font = (isCyrodor ? Fonts.NORMAL : Fonts.SEMIBOLD).WithSize(FontDimensions.XXLARGE_FONT_SIZE),
			                       	TextColor = colors.EulaAndPrivacyPolicyAgreementText,
			                       	WidthPercent = Dimensions.LOGIN_WIDTH_PERCENTAGE
			                       });

			mainContainer.AddChild(new UIElement { Height = 0 });

			// All three buttons share this block, so they line up at the same percentage width and
			// are centred together.
			UIElementStackContainer container = new UIElementStackContainer
			                                    {
			                                    	Orientation = Orientation.VERTICAL,
			                                    	HorizontalLayoutGravity = LayoutGravity.CENTER,
			                                    	WidthPercent = Dimensions.LOGIN_WIDTH_PERCENTAGE
			                                    };

			mainContainer.AddChild(container);

			// Every button, including this first one, has BUTTON_MARGIN on top, so there is also a
			// gap between the title area and the licence button.
			EulaButton = new ButtonElement(colors.EulaButtonStyle)
			             {
			             	Text = Strings.EndUserLicenseAgreement,
			             	MarginTop = MarginDimensions.BUTTON_MARGIN,
			             	WidthMode = SizeMode.FILL
			             };

			container.AddChild(EulaButton);

			PrivacyPolicyButton = new ButtonElement(colors.PrivacyPolicyButtonStyle)
			                      {
			                      	Text = Strings.EulaAgreementModelPrivacyPolicyButtonText,
			                      	WidthMode = SizeMode.FILL,
			                      	MarginTop = MarginDimensions.BUTTON_MARGIN
			                      };

			container.AddChild(PrivacyPolicyButton);

			// As on the communication screen, the label is upper-cased with the current culture
			// only for non-CYRODOR brands.
			AcceptButton = new ButtonElement(colors.AcceptButtonStyle)
			               {
			               	Text = isCyrodor ? Strings.Accept : Strings.Accept.ToUpper(),
			               	WidthMode = SizeMode.FILL,
			               	MarginTop = MarginDimensions.BUTTON_MARGIN
			               };

			container.AddChild(AcceptButton);
		}
	}
}
