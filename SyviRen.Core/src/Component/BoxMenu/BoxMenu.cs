/*
 * Shows a contextual popup menu on a layer fetched from the layer service: a full-size container
 * that hides the menu when clicked, a bordered box holding the caller's view, and a shape
 * indicator, all placed by the injected IContextMenuComputer. ShowMenu goes through
 * LayoutContextualMenu, which posts InternalLayout to the UI thread after a delay. The first
 * layout after a show slides and fades the menu in, and later layouts just place it. HideMenu
 * fades the canvas out, and the animation's end callback hides the elements, clears the anchor and
 * raises OnMenuHidden. The private State field guards these steps, and the view objects exist only
 * after the first ContextualMenuView or MenuCanvas assignment.
 */
using System;
using System.Linq;
using Cyrodor.UI.Core.API.Animation;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.Component;
using Cyrodor.UI.Core.API.UIElement.Container;
using Cyrodor.UI.Core.API.Animation.Implementation;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.Service;
using Cyrodor.UI.Core.API.Graphic;
using Cyrodor.UI.Core.API.Component.ContextualMenu;
using Cyrodor.UI.Core.API.Threading;

namespace SyviRen.Core.Component.BoxMenu
{
	public class BoxMenu : IContextualMenu, IDisposable
	{
		#region Constants

		/// <summary>
		/// Used as the length of every animation here, and as the layout delay after a rotation.
		/// </summary>
		private const int ANIMATION_DURATION = 250;

		#endregion

		#region Constructors

		public BoxMenu(IRotationService rotationService, IUIThreadQueue uiThread, IContextMenuComputer computer, ILayerService layerService)
		{
			// Every dependency is required; a null argument throws ArgumentNullException with the
			// parameter's name.
			this.rotationService = rotationService ?? throw new ArgumentNullException("rotationService");
			this.uiThread = uiThread ?? throw new ArgumentNullException("uiThread");
			this.computer = computer ?? throw new ArgumentNullException("computer");
			this.layerService = layerService ?? throw new ArgumentNullException("layerService");
		}

		#endregion

		#region Properties

		public bool IsHidden
		{
			get { return state == State.Hidden; }
		}

		public IAnchor Anchor
		{
			get { return anchor; }

			set
			{
				anchor = value;
				// The computer positions the menu relative to this anchor, so clearing Anchor at
				// the end of a hide also clears it in the computer.
				computer.Anchor = anchor;
			}
		}

		public Color BackgroundColor { get; set; }
		public IUIElementContainer ContextualMenuContainer { get; private set; }

		public IUIElement ContextualMenuView
		{
			get { return contextualMenuView; }

			set
			{
				// The first assignment fetches the layer, and the MenuCanvas setter then builds
				// ContextualMenuContainer, which is null until this runs.
				if (MenuCanvas == null)
				{
					MenuCanvas = layerService.GetLayer("context_menu_layer");
				}

				contextualMenuView = value;

				// The container holds one view at a time, so a new view replaces the previous one.
				ContextualMenuContainer.RemoveAllChild();
				ContextualMenuContainer.AddChild(contextualMenuView);
			}
		}

		public Color FadeColor { get; set; }
		public IUIElementContainer MenuCanvas
		{
			get { return mainContainer; }
			set
			{
				// Each assignment adds a new full-size container and calls CreateView again, which
				// subscribes to rotation again.
				mainContainer = value;
				fullcontainer = new UIElementAbsoluteContainer()
				{
					WidthMode = SizeMode.MatchParent,
					HeightMode = SizeMode.MatchParent,
				};

				mainContainer.AddChild(fullcontainer);
				// A click anywhere on the full-size layer outside the menu box reaches this
				// container and starts an animated hide.
				fullcontainer.SetClickAction(() => HideMenu(true), true);
				CreateView();
			}
		}

		#endregion

		#region Events

		public event EventHandler OnMenuHidden
		{
			add
			{
				// A handler already subscribed is not added a second time; the field never starts
				// null because it is initialized to a no-op delegate.
				if (!onMenuHidden.GetInvocationList().Contains(value))
				{
					onMenuHidden += value;
				}
			}
			remove
			{
				onMenuHidden -= value;
			}
		}

		#endregion

		#region Methods

		public void CreateView()
		{
			var colors = Values.ColorGetters.Component.BoxMenuColors.GetInstance();
			ContextualMenuContainer = new UIElementAbsoluteContainer()
			{
				Width = 400,
				HeightMode = SizeMode.Wrap,

				BackgroundColor = colors.Background,
				BorderWidth = 2,
				BorderColor = colors.Border,

				Visibility = Visibility.Gone,
			};

			// The padding equals the BorderWidth of 2, so the view sits inside the border.
			ContextualMenuContainer.SetPadding(2, 2, 2, 2);
			fullcontainer.AddChild(ContextualMenuContainer);
			indicator = new ShapeElement()
			{
				UseAbsolutePositioning = true,
				Visibility = Visibility.Gone
			};

			fullcontainer.AddChild(indicator);

			// The computer keeps these references and moves the box and the indicator inside the
			// base container.
			computer.Indicator = indicator;
			computer.ContextMenu = ContextualMenuContainer;
			computer.Offset = 2;
			computer.BaseContainer = fullcontainer;

			CreateShowMenuAnimations();
			CreateHideMenuAnimation();

			// The canvas starts transparent, and the alpha animation later raises it to 1.
			MenuCanvas.Opacity = 0f;

			// A rotation lays the menu out again for the new orientation.
			rotationService.OnRotation += LayoutContextualMenu;
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		public void HideMenu(bool isAnimated)
		{
			// Both argument values still start the fade-out. isAnimated only decides whether a
			// hide that is already running may be restarted.
			if (state == State.Hidden || (isAnimated && state == State.Hiding))
			{
				return;
			}

			// Cancelling the pending layout stops it from making the menu visible again after the
			// hide has begun.
			uiThread.Cancel(InternalLayout);
			CancelAnim();
			state = State.Hiding;
			hideMenuAnimation.Start();
		}

		public void Reset()
		{
			uiThread.Cancel(InternalLayout);
			rotationService.OnRotation -= LayoutContextualMenu;

			contextualMenuView = null;
			// Existing subscribers are dropped, and a no-op delegate keeps InvokeOnMenuHidden from
			// calling null.
			onMenuHidden = (a, b) => { };
			
			// A cancelled hide animation skips its end callback, so setting Hidden here is the
			// only state change.
			CancelAnim();
			state = State.Hidden;
			alreadyAnimated = false;
		}

		public void ShowMenu()
		{
			// A call during Hiding is allowed to proceed, and the layout cancels the fade-out.
			if (state == State.Shown || state == State.Showing)
			{
				return;
			}

			// Null event args mark this as a show request and not a rotation.
			LayoutContextualMenu(null, null);
		}

		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				Reset();
			}
		}

		internal static void CancelIfRunning(IAnimatable animation)
		{
			if (animation != null && animation.IsRunning())
			{
				animation.Cancel();
			}
		}

		private void AnimateMenuIn()
		{
			// The menu starts 20 units away along the indicator's orientation and slides into
			// place. For example, with Down and the indicator at Y=100, it moves from Y=120 to
			// Y=100, and the box gets the same offset so both move together.
			var deltaIndicatorX = 0;
			var deltaIndicatorY = 0;
			var animationTranslation = 20;
			switch (computer.IndicatorOrientation)
			{
				case IndicatorOrientation.Down:
					deltaIndicatorY = animationTranslation;
					break;

				case IndicatorOrientation.Left:
					deltaIndicatorX = -animationTranslation;
					break;

				case IndicatorOrientation.Right:
					deltaIndicatorX = animationTranslation;
					break;

				case IndicatorOrientation.Up:
					deltaIndicatorY = -animationTranslation;
					break;

				default:
					// Any orientation other than the four handled above throws.
					throw new ArgumentOutOfRangeException(nameof(computer.IndicatorOrientation), computer.IndicatorOrientation, null);
			}

			indicatorAnimation.TranslateFromTo((int)computer.IndicatorPosition.X + deltaIndicatorX,
				(int)computer.IndicatorPosition.X,
				(int)computer.IndicatorPosition.Y + deltaIndicatorY,
				(int)computer.IndicatorPosition.Y);

			contextMenuAnimation.TranslateFromTo((int)computer.ContextMenuPosition.X + deltaIndicatorX,
				(int)computer.ContextMenuPosition.X,
				(int)computer.ContextMenuPosition.Y + deltaIndicatorY,
				(int)computer.ContextMenuPosition.Y);

			showMenuAnimation.Start();
		}

		private void CancelAnim()
		{
			CancelIfRunning(showMenuAnimation);
			CancelIfRunning(hideMenuAnimation);
		}

		private void CreateHideMenuAnimation()
		{
			// The animation fades MenuCanvas opacity from its current value down to 0.
			hideMenuAnimation = new FloatPropertyAnimation(MenuCanvas)
			{
				Duration = ANIMATION_DURATION,
				Interpolator = AnimationEasing.Linear,
				PropertyGetter = () => MenuCanvas.Opacity,
				PropertySetter = opacity => MenuCanvas.Opacity = opacity,
				ToValue = 0f,
				OnAnimationEndAction = wasCanceled =>
				{
					// A cancelled hide, or a show that started in the meantime, must not hide the
					// elements.
					if (wasCanceled || state != State.Hiding)
					{
						return;
					}

					state = State.Hidden;
					MenuCanvas.Visibility = Visibility.Gone;
					ContextualMenuContainer.Visibility = Visibility.Gone;
					ContextualMenuContainer.UseAbsolutePositioning = false;
					indicator.Visibility = Visibility.Gone;

					// With no anchor, LayoutContextualMenu returns early, so the next show needs a
					// new Anchor.
					Anchor = null;
					// Resetting this flag makes the next show animate in again.
					alreadyAnimated = false;
					InvokeOnMenuHidden();
				}
			};
		}

		private void CreateShowMenuAnimations()
		{
			var alpha = new AlphaAnimation(MenuCanvas)
			{
				Duration = ANIMATION_DURATION,
				Interpolator = AnimationEasing.Linear,
				ToAlpha = 1f
			};

			indicatorAnimation = new TranslateAnimation(indicator)
			{
				Duration = ANIMATION_DURATION,
				Interpolator = AnimationEasing.Linear
			};

			contextMenuAnimation = new TranslateAnimation(ContextualMenuContainer)
			{
				Duration = ANIMATION_DURATION,
				Interpolator = AnimationEasing.Linear
			};

			// The fade and both slides run together as one set.
			showMenuAnimation = new AnimationSet
			{
				alpha,
				indicatorAnimation,
				contextMenuAnimation
			};

			showMenuAnimation.OnAnimationEndAction = wasCanceled =>
			{
				// Only a Showing menu becomes Shown; a cancelled run or one replaced by a hide is
				// ignored.
				if (wasCanceled || state != State.Showing)
				{
					return;
				}

				state = State.Shown;
			};
		}

		private void InternalLayout()
		{
			ContextualMenuContainer.UseAbsolutePositioning = true;
			ContextualMenuContainer.Visibility = Visibility.Visible;
			indicator.Visibility = Visibility.Visible;
			// The elements are made visible and absolutely positioned first, then the computer
			// works out positions and draws the indicator.
			computer.UpdatePositionsValue();
			computer.DrawIndicator();

			// Only the first layout after a show animates; re-layouts such as rotations snap into
			// place.
			if (!alreadyAnimated)
			{
				alreadyAnimated = true;
				AnimateMenuIn();
			}
			else
			{
				PositionMenu();
			}
		}

		private void InvokeOnMenuHidden()
		{
			onMenuHidden(this, EventArgs.Empty);
		}

		private void LayoutContextualMenu(object sender, OnRotationEventArgs rotationEventArgs)
		{
			// Pending layouts and running animations are cancelled so that only the latest request
			// takes effect.
			uiThread.Cancel(InternalLayout);
			CancelAnim();

			if (Anchor == null)
			{
				return;
			}

			if (rotationEventArgs != null) //if this is from a rotation
			{
				// After a rotation, the menu hides if its anchor is no longer visible.
				if (!computer.AnchorIsVisible())
				{
					HideMenu(false);
					return;
				}
			}

			state = State.Showing;
			MenuCanvas.Visibility = Visibility.Visible;

			// The delay is 25 for a show and ANIMATION_DURATION after a rotation.
			uiThread.PostDelayed(InternalLayout, rotationEventArgs != null ? ANIMATION_DURATION : 25); // We wait for the layout change
		}

		private void PositionMenu()
		{
			// A fade-in that was cancelled can leave opacity partway, so it is set to full here.
			MenuCanvas.Opacity = 1f;
			indicator.X = computer.IndicatorPosition.X;
			indicator.Y = computer.IndicatorPosition.Y;
			ContextualMenuContainer.X = computer.ContextMenuPosition.X;
			ContextualMenuContainer.Y = computer.ContextMenuPosition.Y;
		}

		#endregion

		#region Fields

		private readonly IContextMenuComputer computer;
		private readonly ILayerService layerService;
		private readonly IRotationService rotationService;
		private readonly IUIThreadQueue uiThread;

		/// <summary>
		/// Stays true from the first layout of a show until the hide ends or Reset runs.
		/// </summary>
		private bool alreadyAnimated = false;
		private IAnchor anchor;
		private ITranslateAnimation contextMenuAnimation;
		private IUIElement contextualMenuView;

		private UIElementAbsoluteContainer fullcontainer;
		private IAnimatable hideMenuAnimation;
		private IShapeElement indicator;
		private ITranslateAnimation indicatorAnimation;
		private IUIElementContainer mainContainer;
		private IAnimatable showMenuAnimation;

		/// <summary>
		/// A no-op default so that invoking the handler never hits null.
		/// </summary>
		private EventHandler onMenuHidden = (a, b) => { };

		private State state = State.Hidden;

		#endregion

		/// <summary>
		/// Moves Hidden to Showing (layout), Showing to Shown (end of the show animation), any
		/// state to Hiding (HideMenu), and Hiding to Hidden (end of the hide animation); Reset
		/// forces Hidden.
		/// </summary>
		private enum State
		{
			Hidden,
			Showing,
			Shown,
			Hiding
		}
	}
}
