/*
 * Lays out the shared splash screen: a brand-dependent logo and a loading area, placed inside a
 * constraint container below the header height. The logo is centred against an invisible
 * one-unit-wide marker that runs from the container top down to a guideline at 0.55. The loading
 * container spans from the logo's bottom to the container's bottom. Subclasses call this method
 * first and then add their own elements to Container.
 */
using Android.Graphics;
using Android.Util;
using SyviRen.Core.Controller.Login;
using SyviRen.Core.Settings;
using SyviRen.Core.Values;
using SyviRen.Core.Values.ColorGetters.Login;
using Cyrodor.UI.Core.API.Behavior.Style;
using Cyrodor.UI.Core.API.Utils;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.View;
using Cyrodor.UI.Core.API.UIElement.Container;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.Style;
using Color = Cyrodor.UI.Core.API.Graphic.Color;

namespace SyviRen.Core.View.Login
{
	public abstract class SplashBaseView : LoadView, ISplashBaseView
	{
		public ConstraintContainer Container { get; set; }
		protected override ILoadingBehaviourStyle LoaderStyle { get; } = SplashColors.GetInstance().LoadingStyle;

		private const int BIG_PADDING = 40;
		private const float GUIDELINE_PERCENT = 0.55f;

		public new IImageElement MainLogo { get; private set; }


		protected override void CreateViewContent()
		{
			var splashColors = SplashColors.GetInstance();
			// This flag chooses both the logo image and its width: the full width when it is true,
			// and 80 percent otherwise.
			bool isCyrodor = AppType.Brand == Communication.Galaxie.AppBrand.SELLEZO;

			View.BackgroundColor = splashColors.Background;

			Container = new ConstraintContainer(ContainerStyle.LoginMainContainer)
			{
				HeightMode = SizeMode.MatchParent,
				PaddingTop = Dimensions.HEADER_HEIGHT
			};

			View.AddChild(Container);

			Image image = Image.FromResource(isCyrodor ? Constants.Images.Logos : Constants.Images.LogoSyviRenSk);
			MainLogo = new ImageElement
			{
				Image = image,
				HeightPercent = 0.4f,
				WidthPercent = isCyrodor ? 1 : 0.8f,
				ContentMode = ContentMode.AspectFit
			};

			// Only on tablets is the logo inset by 40 units on each side.
			if (DeviceUtils.IsTablet)
			{
				MainLogo.PaddingLeft = BIG_PADDING;
				MainLogo.PaddingRight = BIG_PADDING;
			}

			Container.AddChild(MainLogo);

			GuidelineElement guideline = new GuidelineElement { PercentMargin = GUIDELINE_PERCENT };
			Container.AddChild(guideline);

			// This element is never drawn as content. It only gives the logo a vertical band to
			// centre in.
			UIElement buttonBottom = new UIElement { Width = 1 };
			Container.AddChild(buttonBottom);

			LoadingContainer = CreateLoadingContainer(LoaderStyle);
			LoadingContainer.HeightMode = SizeMode.Fix;
			Container.AddChild(LoadingContainer);

			// The set is cloned only after every child has been added, so it can reference each of
			// them. None of the Connect calls take effect until ApplyTo at the end.
			SCConstraintSet constraintSet = new SCConstraintSet();
			constraintSet.Clone(Container);

			constraintSet.CenterHorizontally(MainLogo);
			// The marker's top is tied to the container top and its bottom to the guideline, so
			// the logo is centred within that upper band rather than on the whole screen.
			constraintSet.CenterVertically(MainLogo, buttonBottom);

			constraintSet.Connect(buttonBottom, ConstraintSide.Top, null, ConstraintSide.Top);
			constraintSet.Connect(buttonBottom, ConstraintSide.Bottom, guideline, ConstraintSide.Top);

			constraintSet.Connect(LoadingContainer, ConstraintSide.Top, MainLogo, ConstraintSide.Bottom);
			constraintSet.Connect(LoadingContainer, ConstraintSide.Bottom, null, ConstraintSide.Bottom);

			constraintSet.ApplyTo(Container);
		}
	}
}
