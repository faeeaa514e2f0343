/*
 * Builds a header bar from the base header's left, title and right containers. It adds an optional
 * burger button on the left, an optional settings-image overlay button on the right, one shared
 * button used in either a create-account or a subscribe mode, and a logo group. Each visibility
 * setter stores its flag and, only when the value changes, calls UpdateConstraints. That method
 * re-adds the visible elements and reconnects them for the current flags. The setters use elements
 * made in CreateHeaderLayout, so that must run before any of them is used.
 */
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Container;
using Cyrodor.UI.Core.API.Style;
using Cyrodor.UI.Core.API.Style.Interface;
using Cyrodor.UI.Core.API.Utils;
using Cyrodor.UI.Core.API.Property.Interface;
using SyviRen.Core.Constants;
using SyviRen.Core.Values;
using SyviRen.Core.Resources;
using SyviRen.Core.Values.StyleGetters.Component;
using Communication.Galaxie;


using System;
using SyviRen.Core.Settings;
namespace SyviRen.Core.Component
{
	/// <summary>
	/// One flag is kept per optional element, and UpdateConstraints reads only these flags to
	/// decide what is shown and how it is connected.
	/// </summary>
	public class SKHeader: HeaderElement
	{
		private IImageButtonElement burgerButton;
		private Action burgerButtonAction;
		private bool burgerButtonVisible;
		/// <summary>
		/// Both the create-account and subscribe actions are kept because they share
		/// createSubscribeButton; whichever mode is switched on rebinds its own stored action to
		/// the button.
		/// </summary>
		private Action createAccountButtonAction;
		private bool createAccountButtonVisible;
		/// <summary>
		/// Shared by the create-account and subscribe modes; their setters keep the two flags from
		/// both being true, and the button is shown when either is.
		/// </summary>
		private IButtonElement createSubscribeButton;
		private ConstraintContainer karaokeLogoContainer;
		private bool karaokeLogoVisible;
		private IImageButtonElement overlayMenuButton;
		private Action overlayMenuButtonAction;
		private bool overlayMenuButtonVisible;
		private Action subscribeButtonAction;
		private bool subscribeButtonVisible;

		/// <summary>
		/// The two strings are passed unchanged to the base constructor.
		/// </summary>
		public SKHeader(string aDefaultBack, string aDefaultBackPressed): base(aDefaultBack, aDefaultBackPressed)
		{
			// Only one other brand overrides the base title style.
			if (AppType.Brand == AppBrand.SELLEZO)
			{
				DefaultTitleStyle.Font = Fonts.BOLD.WithSize(16);
				DefaultTitleStyle.TextColor = Colors.WhiteColor;
			}

		}

		public Action BurgerButtonAction
		{
			get
			{
				return burgerButtonAction;
			}
			set
			{
				burgerButtonAction = value;
				// Unlike the shared button, the burger button is rebound at once even while
				// hidden, since nothing else uses it.
				burgerButton.SetClickAction(value, true);
			}
		}

		public bool BurgerButtonVisible
		{
			get
			{
				return burgerButtonVisible;
			}
			set
			{
				// Assigning the current value again does nothing, so layout is rebuilt only on a
				// real change.
				if (value != burgerButtonVisible)
				{
					burgerButtonVisible = value;
					UpdateConstraints();
				}

			}
		}

		public Action CreateAccountButtonAction
		{
			get
			{
				return createAccountButtonAction;
			}
			set
			{
				createAccountButtonAction = value;
				// While the button is hidden or in subscribe mode the action is only stored; it is
				// bound when CreateAccountButtonVisible turns true.
				if (CreateAccountButtonVisible)
				{
					createSubscribeButton.SetClickAction(value, true);
				}

			}
		}

		public bool CreateAccountButtonVisible
		{
			get
			{
				return createAccountButtonVisible;
			}
			set
			{

				if (value != createAccountButtonVisible)
				{
					createAccountButtonVisible = value;
					// Turning this on puts the shared button in create-account mode: the subscribe
					// flag is cleared directly, without its setter, and the text and action are
					// replaced. For example, with subscribe showing, setting this true leaves only
					// this flag set and swaps in the create-account text and stored action.
					// Turning it off changes neither text nor action; the button hides only if the
					// subscribe flag is also false.
					if (createAccountButtonVisible)
					{
						subscribeButtonVisible = false;
						// The SELLEZO brand shows the text as stored, while other brands show it
						// upper-cased.
						createSubscribeButton.Text = AppType.Brand == AppBrand.SELLEZO ? Strings.CreateAccountButtonText : Strings.CreateAccountButtonText.ToUpper();
						createSubscribeButton.SetClickAction(CreateAccountButtonAction, true);
					}

					UpdateConstraints();
				}

			}
		}

		public bool KaraokeLogoVisible
		{
			get
			{
				return karaokeLogoVisible;
			}
			set
			{
				if (value != karaokeLogoVisible)
				{
					karaokeLogoVisible = value;
					UpdateConstraints();
				}

			}
		}

		public Action OverlayMenuButtonAction
		{
			get
			{
				return overlayMenuButtonAction;
			}
			set
			{
				overlayMenuButtonAction = value;
				overlayMenuButton.SetClickAction(value, true);
			}
		}

		public bool OverlayMenuButtonVisible
		{
			get
			{
				return overlayMenuButtonVisible;
			}
			set
			{
				if (value != overlayMenuButtonVisible)
				{
					overlayMenuButtonVisible = value;
					UpdateConstraints();
				}

			}
		}

		public Action SubscribeButtonAction
		{
			get
			{
				return subscribeButtonAction;
			}
			set
			{
				subscribeButtonAction = value;
				// Bound now only in subscribe mode; otherwise it is bound when
				// SubscribeButtonVisible turns true.
				if (SubscribeButtonVisible)
				{
					createSubscribeButton.SetClickAction(value, true);
				}

			}
		}

		public bool SubscribeButtonVisible
		{
			get
			{
				return subscribeButtonVisible;
			}
			set
			{

				if (value != subscribeButtonVisible)
				{
					subscribeButtonVisible = value;
					// Mirror of CreateAccountButtonVisible: switching to subscribe mode clears the
					// create-account flag and swaps in the subscribe text and action.
					if (subscribeButtonVisible)
					{
						createAccountButtonVisible = false;
						createSubscribeButton.Text = AppType.Brand == AppBrand.SELLEZO ? Strings.SubscribeNowButtonText : Strings.SubscribeNowButtonText.ToUpper();
						createSubscribeButton.SetClickAction(SubscribeButtonAction, true);
					}

					UpdateConstraints();
				}

			}
		}

		protected override void CreateHeaderLayout()
		{
			base.CreateHeaderLayout();

			// Tablets give the overlay button a fixed tab-height width, while phones let it wrap
			// its image.
			overlayMenuButton = new ImageButtonElement()
			{
				Image = Constants.Images.ButtonSetting,
				HeightMode = SizeMode.MatchParent,
				PaddingRight = 12,
				PaddingLeft = 12
			};
			if (DeviceUtils.IsTablet)
			{
				overlayMenuButton.Width = Dimensions.TAB_HEIGHT;
			}
			else
			{
				overlayMenuButton.WidthMode = SizeMode.Wrap;
			}

			burgerButton = new ImageButtonElement()
			{
				Image = Constants.Images.MenuBurger,
				HeightMode = SizeMode.MatchParent,
				PaddingRight = 12,
				PaddingLeft = 12,
				Width = Dimensions.TAB_HEIGHT
			};
			// Text starts empty and is set only when one of the two modes is switched on. On
			// SELLEZO the corner radius is half the height (13 for 26 on tablet, 12 for 24 on
			// phone), giving fully rounded ends; other brands get 3 or 2.
			createSubscribeButton = new ButtonElement(AppType.Brand == AppBrand.SELLEZO ? ButtonStyle.GradientBackground : ButtonStyle.GradientBackgroundButBlackWeight)
			{
				Height = DeviceUtils.IsTablet ? 26 : 24,
				WidthMode = SizeMode.Wrap,
				HorizontalLayoutGravity = LayoutGravity.End,
				PaddingLeft = GenericButtonStyle.GetInstance().PaddingLeft,
				PaddingRight = GenericButtonStyle.GetInstance().PaddingRight,
				Font = Fonts.BOLD.WithSize(FontDimensions.SMALL_FONT_SIZE),
				Text = "",
				CornerRadius = AppType.Brand == AppBrand.SELLEZO ? DeviceUtils.IsTablet ? 13 : 12 : DeviceUtils.IsTablet ? 3 : 2
			};
			// Used only for the partner label's text color in the SELLEZO branch.
			Values.ColorGetters.IHomeColors instance = Values.ColorGetters.HomeColors.GetInstance();
			karaokeLogoContainer = new ConstraintContainer()
			{
				HeightMode = SizeMode.MatchParent,
				WidthMode = SizeMode.MatchParent
			};
			var logoImage = new ImageElement()
			{
				Image = Image.FromResource(Constants.Images.SyviRenLogoBw),
				WidthMode = SizeMode.Wrap,
				HeightMode = SizeMode.MatchParent,
				PaddingTop = 10,
				PaddingBottom = 10,
				EnableClick = false
			};
			karaokeLogoContainer.AddChild(logoImage);
			// SELLEZO lays the group out with the singing logo pinned left and this logo pinned
			// right. The two-line partner label is stretched between them and centered vertically.
			if (AppType.Brand == AppBrand.SELLEZO)
			{
				logoImage.PaddingLeft = 10;

				var partnerLabel = new TextElement()
				{
					Text = Strings.PartnerLabel,
					Font = Fonts.LIGHT.WithSize(FontDimensions.XXSMALL_FONT_SIZE),
					TextColor = instance.HeaderText,
					TextAlignment = Cyrodor.UI.Core.API.Style.Interface.TextAlignment.Center,
					Lines = 2
				};
				karaokeLogoContainer.AddChild(partnerLabel);
				var singingLogoImage = new ImageElement()
				{
					Image = Image.FromResource(Constants.Images.SingingMachineLogoHeader),
					WidthMode = SizeMode.Wrap,
					HeightMode = SizeMode.MatchParent,
					PaddingTop = 10,
					PaddingBottom = 10,
					PaddingRight = 10
				};
				karaokeLogoContainer.AddChild(singingLogoImage);
				var constraintSet = new SCConstraintSet();
				constraintSet.Clone(karaokeLogoContainer);
				constraintSet.Connect(singingLogoImage, ConstraintSide.Left, null, ConstraintSide.Left, 0);
				constraintSet.Connect(logoImage, ConstraintSide.Right, null, ConstraintSide.Right, 0);
				constraintSet.ConstrainWidth(partnerLabel, -1);
				constraintSet.Connect(partnerLabel, ConstraintSide.Left, singingLogoImage, ConstraintSide.Right, 0);
				constraintSet.Connect(partnerLabel, ConstraintSide.Right, logoImage, ConstraintSide.Left, 0);
				constraintSet.CenterVertically(partnerLabel, null);
				constraintSet.ApplyTo(karaokeLogoContainer);
			}
			else
			{
				karaokeLogoContainer.AddChild(logoImage);
				var constraintSet = new SCConstraintSet();
				constraintSet.Clone(karaokeLogoContainer);
				// Other brands show only this logo, centered on tablets and pinned to the left
				// edge on phones.
				if (DeviceUtils.IsTablet)
				{
					constraintSet.CenterHorizontally(logoImage, null);
				}
				else
				{
					constraintSet.Connect(logoImage, ConstraintSide.Left, null, ConstraintSide.Left, 0);
				}
				constraintSet.ApplyTo(karaokeLogoContainer);
			}

			// Removing and re-adding the three base containers reorders them so the title
			// container comes first in the child list, ahead of the left and right containers.
			RemoveChild(LeftContainer);
			RemoveChild(TitleContainer);
			RemoveChild(RightContainer);
			AddChild(TitleContainer);
			AddChild(LeftContainer);
			AddChild(RightContainer);
		}

		/// <summary>
		/// The title container spans the header between both edges, and each side container is
		/// pinned to its own edge. UpdateConstraints later re-pins the side containers beside the
		/// burger and overlay buttons.
		/// </summary>
		protected override void CreateRelations()
		{
			SCConstraintSet constraintSet = new SCConstraintSet();
			constraintSet.Clone(this);
			constraintSet.Connect(LeftContainer, ConstraintSide.Left, null, ConstraintSide.Left, 0);
			constraintSet.Connect(TitleContainer, ConstraintSide.Left, null, ConstraintSide.Left, 0);
			constraintSet.Connect(TitleContainer, ConstraintSide.Right, null, ConstraintSide.Right, 0);
			constraintSet.ConstrainWidth(TitleContainer, -1);
			constraintSet.Connect(RightContainer, ConstraintSide.Right, null, ConstraintSide.Right, 0);
			constraintSet.ApplyTo(this);
		}

		private void UpdateConstraints()
		{
			// Each call removes the element if present and re-adds it only when visible.
			// Afterwards the children follow this call order and hidden elements are absent, while
			// the side containers are always re-added.
			UpdateUIElement(karaokeLogoContainer, KaraokeLogoVisible);
			UpdateUIElement(burgerButton, BurgerButtonVisible);
			UpdateUIElement(LeftContainer, true);
			UpdateUIElement(RightContainer, true);
			UpdateUIElement(overlayMenuButton, OverlayMenuButtonVisible);
			UpdateUIElement(createSubscribeButton, CreateAccountButtonVisible || SubscribeButtonVisible);
			// Cloning starts the set from the current layout, and the connections below are made
			// on top of it.
			SCConstraintSet constraintSet = new SCConstraintSet();
			constraintSet.Clone(this);
			// The left container sits right of the burger when that is shown, otherwise on the
			// left edge; the right side mirrors this with the overlay button.
			if (BurgerButtonVisible)
			{
				constraintSet.Connect(burgerButton, ConstraintSide.Left, null, ConstraintSide.Left, 0);
				constraintSet.Connect(LeftContainer, ConstraintSide.Left, burgerButton, ConstraintSide.Right, 0);
			}
			else
			{
				constraintSet.Connect(LeftContainer, ConstraintSide.Left, null, ConstraintSide.Left, 0);
			}

			if (OverlayMenuButtonVisible)
			{
				constraintSet.Connect(overlayMenuButton, ConstraintSide.Right, null, ConstraintSide.Right, 0);
				constraintSet.Connect(RightContainer, ConstraintSide.Right, overlayMenuButton, ConstraintSide.Left, 0);
			}
			else
			{
				constraintSet.Connect(RightContainer, ConstraintSide.Right, null, ConstraintSide.Right, 0);
			}

			// When either mode is on, the shared button is centered in the header in both
			// directions.
			if (CreateAccountButtonVisible || SubscribeButtonVisible)
			{
				constraintSet.CenterVertically(createSubscribeButton, null);
				constraintSet.CenterHorizontally(createSubscribeButton, null);
			}

			if (KaraokeLogoVisible)
			{
				constraintSet.ConstrainWidth(karaokeLogoContainer, -1);
				// On SELLEZO and on phones the logo fills the gap between its neighbours. On the
				// left that is the burger, else the edge with margin 6; on the right, the shared
				// button with margin 6, else the overlay button, else the edge with margin 6. For
				// example, on a phone with burger and subscribe shown, it runs from the burger's
				// right side to 6 left of the subscribe button.
				if (AppType.Brand == AppBrand.SELLEZO || !DeviceUtils.IsTablet)
				{
					if (BurgerButtonVisible)
					{
						constraintSet.Connect(karaokeLogoContainer, ConstraintSide.Left, burgerButton, ConstraintSide.Right, 0);
					}
					else
					{
						constraintSet.Connect(karaokeLogoContainer, ConstraintSide.Left, null, ConstraintSide.Left, 6);
					}

					if (CreateAccountButtonVisible || SubscribeButtonVisible)
					{
						constraintSet.Connect(karaokeLogoContainer, ConstraintSide.Right, createSubscribeButton, ConstraintSide.Left, 6);
					}
					else if (OverlayMenuButtonVisible)
					{
						constraintSet.Connect(karaokeLogoContainer, ConstraintSide.Right, overlayMenuButton, ConstraintSide.Left, 0);
					}
					else
					{
						constraintSet.Connect(karaokeLogoContainer, ConstraintSide.Right, null, ConstraintSide.Right, 6);
					}
				}
				else
				{
					// On tablets of other brands the logo container spans the full header width,
					// and its own constraints center the logo.
					constraintSet.Connect(karaokeLogoContainer, ConstraintSide.Left, null, ConstraintSide.Left, 0);
					constraintSet.Connect(karaokeLogoContainer, ConstraintSide.Right, null, ConstraintSide.Right, 0);
				}
			}

			constraintSet.ApplyTo(this);
		}

		/// <summary>
		/// Removing first avoids adding a child twice, and it also moves a re-added element to the
		/// end of the child order.
		/// </summary>
		private void UpdateUIElement(IUIElement element, bool isVisible)
		{
			if (Contains(element))
			{
				RemoveChild(element);
			}

			if (isVisible)
			{
				AddChild(element);
			}

		}
	}
}
