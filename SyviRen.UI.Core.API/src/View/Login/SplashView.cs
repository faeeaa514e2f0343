/*
 * Lays out the splash screen with a constraint layout: a logo centered in the area above a
 * guideline at 55% of the height, and a loading container filling the space from the logo's bottom
 * to the container's bottom. SplashView extends that layout with a reconnect button and an email
 * button stacked at the bottom. The brand picks the logo image and width, and tablets get extra
 * side padding.
 */
using SyviRen.UI.Core.API.Controller.Login;
using SyviRen.UI.Core.API.Values;
using SyviRen.UI.Core.API.Values.ColorGetters.Login;
using SyviRen.UI.Core.API.Values.ColorGetters.Settings;
using Cyrodor.UI.Core.API.Behavior.Style;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.Style;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Container;
using Cyrodor.UI.Core.API.Utils;

namespace SyviRen.UI.Core.API.View.Login
{
	public abstract class SplashBaseView : LoadView, ISplashBaseView
	{
		private const int BIG_PADDING = 40;
		private const float GUIDELINE_PERCENT = 0.55f;

		//Components
		public ConstraintContainer Container { get; set; }
		public IImageElement MainLogo { get; private set; }

		protected override ILoadingBehaviourStyle LoaderStyle { get; } = SplashColors.GetInstance().LoadingStyle;

		protected override void CreateViewContent()
		{
			ISplashColors splashColors = SplashColors.GetInstance();
			bool isMCSmart = AppType.Brand == Communication.Galaxie.AppBrand.MCSmart;
			View.BackgroundColor = splashColors.Background;

			Container = new ConstraintContainer(ContainerStyle.LoginMainContainer)
			{
				HeightMode = SizeMode.Fill,
				PaddingTop = Dimensions.HEADER_HEIGHT
			};
			View.AddChild(Container);

			//Add the main Cyrodor logo
			Image logo = Image.FromResource(isMCSmart ? Images.Logos : Images.LogoSyviRenSk);

			// The logo takes 40% of the height and the full width for MCSmart, or 80% otherwise,
			// and keeps its aspect ratio.
			MainLogo = new ImageElement
			{
				Image = logo,
				HeightPercent = 0.4f,
				WidthPercent = isMCSmart ? 1 : 0.8f,
				ContentMode = ContentMode.ScaleAspectFit
			};
			//Add left and right padding for tablets
			if (DeviceUtils.IsTablet)
			{
				MainLogo.PaddingLeft = BIG_PADDING;
				MainLogo.PaddingRight = BIG_PADDING;
			}

			Container.AddChild(MainLogo);

			//Setup splashview constraint layout
			GuidelineElement guideline = new GuidelineElement { PercentMargin = GUIDELINE_PERCENT };
			Container.AddChild(guideline);

			// This 1-wide element is an invisible anchor stretched from the container's top to the
			// guideline, so centering the logo vertically on it centers the logo within the top
			// 55%.
			UIElement horizontalCenter = new UIElement
			{
				Width = 1,
			};
			Container.AddChild(horizontalCenter);

			//Add spinner view to main container
			LoadingContainer = CreateLoadingContainer(LoaderStyle);
			LoadingContainer.HeightMode = SizeMode.Fixed;
			Container.AddChild(LoadingContainer);

			SCConstraintSet constraints = new SCConstraintSet();
			// Clone copies the children already added, so every element constrained below must be
			// added before this call, and ApplyTo writes the result back.
			constraints.Clone(Container);

			// Horizontally center everything.
			constraints.CenterHorizontally(MainLogo, null);
			constraints.CenterVertically(MainLogo, horizontalCenter);

			constraints.Connect(horizontalCenter, ConstraintSide.Top, null, ConstraintSide.Top);
			constraints.Connect(horizontalCenter, ConstraintSide.Bottom, guideline, ConstraintSide.Top);

			// Pinned between the logo's bottom and the container's bottom, the loader takes
			// whatever height remains below the logo.
			constraints.Connect(LoadingContainer, ConstraintSide.Top, MainLogo, ConstraintSide.Bottom);
			constraints.Connect(LoadingContainer, ConstraintSide.Bottom, null, ConstraintSide.Bottom);

			constraints.ApplyTo(Container);
		}
	}
	public class SplashView : SplashBaseView, ISplashView
	{
		//Components
		public IButtonElement EmailButton { get; private set; }
		public IButtonElement ReconnectButton { get; private set; }

		/// <summary>
		/// The base layout runs first so that Container exists. The button stack is added after the
		/// constraints were applied, so it is not part of that constraint set.
		/// </summary>
		protected override void CreateViewContent()
		{
			base.CreateViewContent();

			ISplashColors colors = SplashColors.GetInstance();
			//Reconnect button
			ReconnectButton = new ButtonElement(colors.ReconnectButtonStyle)
			{
				WidthMode = SizeMode.Fill
			};

			//Email button
			EmailButton = new ButtonElement(colors.EmailButtonStyle)
			{
				MarginTop = MarginDimensions.BUTTON_MARGIN
			};

			UIElementStackContainer buttonsContainer = new UIElementStackContainer
			{
				WidthPercent = Dimensions.LOGIN_WIDTH_PERCENTAGE,
				HorizontalLayoutGravity = LayoutGravity.Center,
				PaddingLeft = PaddingDimensions.LOGIN_SIDE_PADDING,
				PaddingRight = PaddingDimensions.LOGIN_SIDE_PADDING,
				VerticalLayoutGravity = LayoutGravity.Bottom

			};
			// Added in this order, the reconnect button comes first and the email button follows,
			// separated by its top margin.
			buttonsContainer.AddChild(ReconnectButton);
			buttonsContainer.AddChild(EmailButton);
			Container.AddChild(buttonsContainer);
		}
	}
}
