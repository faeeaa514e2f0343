using System;
using System.Linq;
using Cyrodor.UI.Core.API.Animation;
using Cyrodor.UI.Core.API.Animation.Implementation;
using Cyrodor.UI.Core.API.Graphic;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.Service;
using Cyrodor.UI.Core.API.Threading;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Container;

namespace Cyrodor.UI.Core.API.Component.ContextualMenu
{
	/// <summary>
	/// Display a ContextualMenu attached to an anchor view.
	/// </summary>
	public class BoxContextualMenu : IContextualMenu
	{
		/// <summary>
		/// Showing and Hiding cover the time an animation is running; ShowMenu and HideMenu use
		/// these to ignore repeated calls.
		/// </summary>
		private enum State
		{
			Hidden,
			Showing,
			Shown,
			Hiding
		}

		private const int ANIMATION_DURATION = 250;

		private readonly IRotationService rotationService;
		private readonly IUIThreadQueue uiThreadQueue;

		/// <summary>
		/// False until the first full fade-in; true makes later layouts place the menu with a
		/// near-instant animation and no slide offset.
		/// </summary>
		private bool alreadyAnimated;
		private IAnchor anchor;
		private IAnimatable anim;

		private Color backgroundColor = Color.FromHex("282828");
		private Color borderColor = Color.FromHex("6A6A6A");
		private int borderWidth = 2;
		private IContextualMenuComputer contextualMenuComputer;
		private IUIElement contextualMenuView;

		private Color fadeColor = Color.FromRGBA(0f, 0f, 0f, 0.4f);

		private IUIElementContainer internalContainer;
		private IUIElementContainer mainContainer;
		/// <summary>
		/// Starts as an empty delegate so InvokeOnMenuHidden can call it without a null check.
		/// </summary>
		private EventHandler onMenuHidden = (b, c) => {};

		private State state = State.Hidden;

		/// <summary>
		/// Initializes a new instance of the <see cref="BoxContextualMenu"/> class.
		/// </summary>
		/// <param name="layerService">Layer service.</param>
		/// <param name="rotationService">Rotation service.</param>
		/// <param name="uiThreadQueue">The UI thread queue.</param>
		public BoxContextualMenu(ILayerService layerService, IRotationService rotationService,
			IUIThreadQueue uiThreadQueue)
		{
			if (layerService == null)
			{
				throw new ArgumentNullException(nameof(layerService));
			}

			this.rotationService = rotationService ?? throw new ArgumentNullException(nameof(rotationService));
			this.uiThreadQueue = uiThreadQueue ?? throw new ArgumentNullException(nameof(uiThreadQueue));

			// The computer is assigned through the property so it picks up the current border
			// width and anchor; the handler subscription is removed again in Reset.
			ContextualMenuComputer = new ContextualMenuComputer(layerService);

			rotationService.OnRotation += OnRotation;
		}

		/// <summary>
		///  Reports whether this contextual menu is currently hidden.
		/// </summary>
		public bool IsHidden => state == State.Hidden;

		/// <summary>
		/// The IAnchor attached to this ContextualMenu.
		/// </summary>
		public IAnchor Anchor
		{
			get => anchor;
			set
			{
				anchor = value;
				ContextualMenuComputer.Anchor = anchor;
			}
		}

		/// <summary>
		/// Background Color of the menu.
		/// </summary>
		public Color BackgroundColor
		{
			get => backgroundColor;
			set
			{
				backgroundColor = value;
				ContextualMenuContainer.BackgroundColor = value;
			}
		}

		/// <summary>
		/// Border color for a this menu.
		/// </summary>
		public Color BorderColor
		{
			get => borderColor;
			set
			{
				borderColor = value;
				ContextualMenuContainer.BorderColor = value;
			}
		}

		/// <summary>
		/// Defines the border width.
		/// </summary>
		public int BorderWidth
		{
			get => borderWidth;
			set
			{
				borderWidth = value;
				ContextualMenuContainer.BorderWidth = value;
				ContextualMenuContainer.SetPadding(borderWidth, borderWidth, borderWidth, borderWidth);
				// The computer offset follows the border width, so positions account for the
				// padding set just above.
				ContextualMenuComputer.Offset = borderWidth;
			}
		}

		/// <summary>
		/// Gets or sets the contextual menu computer.
		/// </summary>
		/// <value>The contextual menu computer.</value>
		public IContextualMenuComputer ContextualMenuComputer
		{
			private get => contextualMenuComputer;
			set
			{
				contextualMenuComputer = value;
				contextualMenuComputer.Offset = BorderWidth;
				contextualMenuComputer.Anchor = Anchor;
			}
		}

		/// <summary>
		/// The internal container containing the menu and the anchor indicator for this contextual menu.
		/// </summary>
		public IUIElementContainer ContextualMenuContainer { get; private set; }

		/// <summary>
		/// The actual content view to display in this menu.
		/// </summary>
		public IUIElement ContextualMenuView
		{
			get => contextualMenuView;
			set
			{
				contextualMenuView = value;

				// Replacing the content clears the container first so only one content view is
				// held; before MenuCanvas is set nothing is added here and CreateView adds it
				// later.
				ContextualMenuContainer?.RemoveAllChild();
				ContextualMenuContainer?.AddChild(contextualMenuView);
			}
		}

		/// <summary>
		/// The background color of the element that is used to fade the rest of the hidden UI.
		/// </summary>
		public Color FadeColor
		{
			get => fadeColor;
			set
			{
				fadeColor = value;
				// Requires MenuCanvas to have been set, since internalContainer is created there.
				internalContainer.BackgroundColor = fadeColor;
			}
		}

		/// <summary>
		/// Gets the indicator view that will points to the anchor.
		/// </summary>
		/// <returns>The anchor indicator.</returns>
		public IShapeElement Indicator { get; private set; }

		/// <summary>
		/// The canvas object where this ContextualMenu will be displayed.
		/// </summary>
		/// <returns>The window or view where this menu would be displayed.</returns>
		public IUIElementContainer MenuCanvas
		{
			get => mainContainer;
			set
			{
				mainContainer = value;

				// The fade layer starts fully transparent and Gone; ShowMenu makes it visible and
				// the fade-in raises opacity to 1. Clicking it hides the menu with animation.
				internalContainer = new UIElementAbsoluteContainer()
				{
					WidthMode = SizeMode.MatchParent,
					HeightMode = SizeMode.MatchParent,
					BackgroundColor = FadeColor,
					Opacity = 0f,
					Visibility = Visibility.Gone
				};

				mainContainer.AddChild(internalContainer);

				internalContainer.SetClickAction(() => { HideMenu(true); }, true);

				// Setting MenuCanvas again creates a new fade layer and menu container without
				// removing the previous ones.
				CreateView();
			}
		}

		/// <summary>
		/// Fires when the menu is hidden and cleared.
		/// </summary>
		public event EventHandler OnMenuHidden
		{
			// A handler already in the invocation list is not added a second time, so it fires
			// once per hide.
			add { if (!onMenuHidden.GetInvocationList().Contains(value)) onMenuHidden += value; }
			remove { onMenuHidden -= value; }
		}

		/// <summary>
		/// Instance the view to be displayed in this menu.
		/// </summary>
		public void CreateView()
		{
			ContextualMenuContainer = new UIElementAbsoluteContainer()
			{
				WidthMode = SizeMode.Wrap,
				HeightMode = SizeMode.Wrap,
				BackgroundColor = BackgroundColor,
				BorderWidth = BorderWidth,
				BorderColor = BorderColor,
				Visibility = Visibility.Invisible
			};

			ContextualMenuContainer.SetPadding(BorderWidth, BorderWidth, BorderWidth, BorderWidth);

			Indicator = new ShapeElement()
			{
				UseAbsolutePositioning = true,
				Visibility = Visibility.Invisible
			};

			internalContainer.AddChild(ContextualMenuContainer);
			internalContainer.AddChild(Indicator);

			// The computer works on these exact instances, so it must be updated whenever
			// CreateView builds new ones.
			contextualMenuComputer.BaseContainer = internalContainer;
			contextualMenuComputer.ContextMenu = ContextualMenuContainer;
			contextualMenuComputer.Indicator = Indicator;

			if (contextualMenuView != null)
			{
				ContextualMenuContainer.AddChild(contextualMenuView);
			}
		}

		/// <summary>
		/// Dispose this menu.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Hides the menu.
		/// </summary>
		/// <param name="isAnimated">If set to <c>true</c> hide the menu with a fade-out animation.</param>
		public void HideMenu(bool isAnimated)
		{
			// An animated hide while already hiding is ignored, but an immediate hide still runs
			// so it can cut a running fade-out short.
			if (state == State.Hidden || (isAnimated && state == State.Hiding))
			{
				return;
			}

			// Cancels a pending layout from ShowMenu so the menu does not reappear after being
			// hidden.
			uiThreadQueue.Cancel(LayoutContextualMenu);

			DisposeAnim();

			if (isAnimated)
			{
				state = State.Hiding;

				anim = new FloatPropertyAnimation(internalContainer)
				{
					Duration = ANIMATION_DURATION,
					Interpolator = AnimationEasing.EaseOut,
					PropertyGetter = () => internalContainer.Opacity,
					PropertySetter = opacity => { internalContainer.Opacity = opacity; },
					ToValue = 0f,
					OnAnimationEndAction = wasCanceled =>
					{
						// A canceled fade or a state changed by another Show or Hide leaves the
						// views untouched, and so does a fade finishing after Reset.
						if (wasCanceled || state != State.Hiding || internalContainer == null)
						{
							return;
						}

						state = State.Hidden;

						internalContainer.Visibility = Visibility.Gone;
						ContextualMenuContainer.Visibility = Visibility.Invisible;
						ContextualMenuContainer.UseAbsolutePositioning = false;
						Indicator.Visibility = Visibility.Invisible;

						mainContainer.Visibility = Visibility.Gone;

						alreadyAnimated = false;

						InvokeOnMenuHidden();
					}
				};

				anim.Start();
			}
			else
			{
				state = State.Hidden;

				ContextualMenuContainer.Visibility = Visibility.Invisible;
				ContextualMenuContainer.UseAbsolutePositioning = false;
				Indicator.Visibility = Visibility.Invisible;

				// An immediate hide removes the fade layer at once and marks the menu as animated,
				// so the next show skips the slide and fade.
				internalContainer.Visibility = Visibility.Gone;
				mainContainer.Visibility = Visibility.Gone;
				alreadyAnimated = true;

				InvokeOnMenuHidden();
			}
		}

		/// <summary>
		/// Resets this contextual menu removing all UI elements
		/// </summary>
		public void Reset()
		{
			uiThreadQueue.Cancel(LayoutContextualMenu);

			// Unsubscribes before tearing down so a rotation cannot call HideMenu on disposed
			// containers.
			rotationService.OnRotation -= OnRotation;
			mainContainer?.RemoveChild(internalContainer);
			mainContainer?.Dispose();
			internalContainer?.Dispose();
			ContextualMenuContainer?.Dispose();
			contextualMenuView = null;

			onMenuHidden = (b, c) => {};
			DisposeAnim();

			state = State.Hidden;
			alreadyAnimated = false;

			Indicator?.Dispose();

			internalContainer = null;
			mainContainer = null;
			ContextualMenuContainer = null;
			Indicator = null;
			// The computer is kept but loses its view references; MenuCanvas must be set again
			// before the menu can be shown.
			contextualMenuComputer.BaseContainer = null;
			contextualMenuComputer.ContextMenu = null;
			contextualMenuComputer.Indicator = null;
		}

		/// <summary>
		/// Shows menu fade-in animated.
		/// </summary>
		public void ShowMenu()
		{
			// Hiding is not excluded, so showing during a fade-out cancels that fade and shows the
			// menu again.
			if (state == State.Shown || state == State.Showing)
			{
				return;
			}

			uiThreadQueue.Cancel(LayoutContextualMenu);

			DisposeAnim();

			state = State.Showing;

			mainContainer.Visibility = Visibility.Visible;
			internalContainer.Visibility = Visibility.Visible;

			// Layout is posted with a 25 ms delay after making the containers visible, so that it
			// runs on a later pass of the UI queue.
			uiThreadQueue.PostDelayed(LayoutContextualMenu, 25);
		}

		/// <summary>
		/// Dispose the specified disposing.
		/// </summary>
		/// <param name="disposing">If set to <c>true</c> disposing.</param>
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				Reset();
			}
		}

		/// <summary>
		/// Animates the menu in.
		/// </summary>
		/// <param name="menuAlreadyExists">
		/// If set to <c>true</c> specifies that this method was called right after a menu already exists.
		/// This means no fading animation for the main element and to do not use delay for the animation.
		/// </param>
		private void AnimateMenuIn(bool menuAlreadyExists)
		{
			var offsetX = 0;
			var offsetY = 0;
			// A fresh show starts 20 units off in the indicator direction and slides back; for
			// Down, the start is 20 below the computed position.
			var offset = menuAlreadyExists ? 0 : 20;

			switch (ContextualMenuComputer.IndicatorOrientation)
			{
				case IndicatorOrientation.Down:
					offsetY = offset;

					break;
				case IndicatorOrientation.Left:
					offsetX = -offset;

					break;
				case IndicatorOrientation.Right:
					offsetX = offset;

					break;
				case IndicatorOrientation.Up:
					offsetY = -offset;

					break;
				default:
					throw new ArgumentOutOfRangeException(nameof(ContextualMenuComputer.IndicatorOrientation),
						ContextualMenuComputer.IndicatorOrientation, null);
			}

			Indicator.X = ContextualMenuComputer.IndicatorPosition.X + offsetX;
			Indicator.Y = ContextualMenuComputer.IndicatorPosition.Y + offsetY;

			ContextualMenuContainer.X = ContextualMenuComputer.ContextMenuPosition.X + offsetX;
			ContextualMenuContainer.Y = ContextualMenuComputer.ContextMenuPosition.Y + offsetY;

			var anims = new AnimationSet();

			// A 1 ms duration makes a repeat layout effectively instant while still going through
			// the same animation set.
			var duration = menuAlreadyExists ? 1 : ANIMATION_DURATION;

			if (!menuAlreadyExists)
			{
				var fadeInAnim = new FloatPropertyAnimation(internalContainer)
				{
					Duration = duration,
					Interpolator = AnimationEasing.EaseOut,
					PropertyGetter = () => internalContainer.Opacity,
					PropertySetter = opacity =>
					{
						// Guards against Reset having nulled the fade layer while the animation is
						// still running.
						if (internalContainer != null)
						{
							internalContainer.Opacity = opacity;
						}
					},
					ToValue = 1f,
				};

				anims.Add(fadeInAnim);
			}
			else
			{
				internalContainer.Opacity = 1f;
			}

			var indicatorAnim = new TranslateAnimation(Indicator)
			{
				Duration = duration,
				Interpolator = AnimationEasing.EaseOut
			};
			indicatorAnim.TranslateTo((int) ContextualMenuComputer.IndicatorPosition.X,
				(int) ContextualMenuComputer.IndicatorPosition.Y);
			anims.Add(indicatorAnim);

			var contextualAnim = new TranslateAnimation(ContextualMenuContainer)
			{
				Duration = duration,
				Interpolator = AnimationEasing.EaseOut
			};

			contextualAnim.TranslateTo((int) ContextualMenuComputer.ContextMenuPosition.X,
				(int) ContextualMenuComputer.ContextMenuPosition.Y);
			anims.Add(contextualAnim);

			anims.OnAnimationEndAction = wasCanceled =>
			{
				// Only moves to Shown if no hide began meanwhile; a canceled set leaves the state
				// as is.
				if (wasCanceled || state != State.Showing)
				{
					return;
				}

				state = State.Shown;
			};

			anim = anims;

			anims.Start();
		}

		private void DisposeAnim()
		{
			if (anim != null)
			{
				anim.Dispose();
				anim = null;
			}
		}

		private void InvokeOnMenuHidden()
		{
			onMenuHidden(this, EventArgs.Empty);
		}

		private void LayoutContextualMenu()
		{
			// The container must be visible and absolutely positioned before positions are
			// computed and the indicator drawn.
			ContextualMenuContainer.UseAbsolutePositioning = true;
			ContextualMenuContainer.Visibility = Visibility.Visible;
			Indicator.Visibility = Visibility.Visible;

			ContextualMenuComputer.UpdatePositionsValue();
			contextualMenuComputer.DrawIndicator(BackgroundColor, BorderColor, BorderWidth);

			if (!alreadyAnimated)
			{
				alreadyAnimated = true;

				AnimateMenuIn(false);
			}
			else
			{
				AnimateMenuIn(true);
			}
		}

		/// <summary>
		/// Ons the rotation.
		/// </summary>
		/// <param name="sender">Sender.</param>
		/// <param name="e">E.</param>
		private void OnRotation(object sender, OnRotationEventArgs e)
		{
			if (internalContainer != null)
			{
				// Any rotation hides an existing menu with animation, since positions computed for
				// the old orientation no longer match.
				HideMenu(true);
			}
		}
	}
}
