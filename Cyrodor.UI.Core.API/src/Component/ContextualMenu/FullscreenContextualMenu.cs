/*
 * Shows a menu view over a dimmed full-size background inside the container given as MenuCanvas,
 * animating the fade and a slide in and out. A four-value state guards ShowMenu and HideMenu
 * against restarting transitions already under way. ShowMenu only posts LayoutContextualMenu to
 * the UI queue after a short delay, and that method makes the canvas visible and starts the entry
 * animation, whose end callback marks the menu shown. HideMenu either animates out or hides at
 * once, and both paths end in HandleEndOfHidingMenu, which hides the containers and raises
 * OnMenuHidden. Tapping the menu container hides the menu, and Reset tears down all views,
 * subscribers and pending work.
 */
using System;
using System.Linq;
using Cyrodor.UI.Core.API.Animation;
using Cyrodor.UI.Core.API.Animation.Implementation;
using Cyrodor.UI.Core.API.Graphic;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.Structure;
using Cyrodor.UI.Core.API.Threading;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Container;

namespace Cyrodor.UI.Core.API.Component.ContextualMenu
{
    /// <summary>
    /// Fullscreen contextual menu.
    /// </summary>
    public class FullscreenContextualMenu : IContextualMenu
    {
        #region Enums

        /// <summary>
        /// Animation end callbacks compare against this state, so an animation that has been
        /// superseded cannot change it.
        /// </summary>
        private enum State
        {
            Hidden,
            Showing,
            Shown,
            Hiding
        }

        #endregion

        #region Constants
        /// <summary>
        /// Shared by the fade and the slide so both finish together.
        /// </summary>
        private const int ANIMATION_DURATION = 250;
        #endregion

        #region Attributes
        private readonly IUIThreadQueue uiThreadQueue;

        /// <summary>
        /// Once set, the next show skips the background fade and makes it opaque at once. It is set
        /// by the first full show and by an instant hide, and cleared by a completed animated hide
        /// or Reset.
        /// </summary>
        private bool alreadyAnimated;
        /// <summary>
        /// Starting with an empty handler means invoking needs no null check and GetInvocationList
        /// in the add accessor always has a target.
        /// </summary>
        private EventHandler onMenuHidden = (sender, e) => { };
        private State state;

        /// <summary>
        /// Default dim: black at 40% alpha.
        /// </summary>
        private Color fadeColor = Color.FromRGBA(0f, 0f, 0f, 0.4f);

        private IAnimatable anim;
        private IUIElement backgroundView;

        private IUIElement contextualMenuView;
        private IUIElementContainer mainContainer;

        #endregion

        #region Constructor, Destructor, Dispose
        /// <inheritdoc />
        public FullscreenContextualMenu(IUIThreadQueue uiThreadQueue)
        {
            this.uiThreadQueue = uiThreadQueue ?? throw new ArgumentNullException(nameof(uiThreadQueue));
        }

        /// <summary>
        /// Releases all resource used by this <see cref="T:Cyrodor.UI.Core.API.Component.ContextualMenu.FullscreenContextualMenu"/> object.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases all resource used by this <see cref="T:Cyrodor.UI.Core.API.Component.ContextualMenu.FullscreenContextualMenu"/> object.
        /// </summary>
        /// <param name="disposing">If set to <c>true</c> disposing.</param>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Teardown is the same as Reset.
                Reset();
            }
        }
        #endregion

        #region Properties
        /// <inheritdoc />
        public bool IsHidden => state == State.Hidden;

        /// <inheritdoc />
        public IAnchor Anchor { get; set; }

        /// <summary>
        /// Gets or sets the background color.
        /// </summary>
        /// <value>The background color.</value>
        public Color BackgroundColor { get; set; }

        /// <inheritdoc />
        public IUIElementContainer ContextualMenuContainer { get; private set; }

        /// <inheritdoc />
        public IUIElement ContextualMenuView
        {
            get => contextualMenuView;
            set
            {
                contextualMenuView = value;
                // Once the canvas exists, the new view replaces the old one and stays invisible
                // until the next entry animation starts. Before that, the view is only stored and
                // is added when MenuCanvas is assigned.
                if (ContextualMenuContainer != null)
                {
                    ContextualMenuContainer.RemoveAllChild();
                    ContextualMenuContainer.AddChild(contextualMenuView);
                    ContextualMenuContainer.Visibility = Visibility.Invisible;
                }
            }
        }

        /// <summary>
        /// Gets or sets the fade color.
        /// </summary>
        /// <value>The fade color.</value>
        public Color FadeColor
        {
            get => fadeColor;
            set
            {
                fadeColor = value;
                // Applied now if the background exists; otherwise MenuCanvas picks it up when it
                // creates the background.
                if (backgroundView != null)
                {
                    backgroundView.BackgroundColor = fadeColor;
                }
            }
        }

        /// <inheritdoc />
        public IUIElementContainer MenuCanvas
        {
            get => mainContainer;
            set
            {
                // Each assignment creates a new background and menu container and adds both to the
                // value, so it must not be null.
                mainContainer = value;
                backgroundView = new UIElement.UIElement
                {
                    WidthMode = SizeMode.MatchParent,
                    HeightMode = SizeMode.MatchParent,
                    BackgroundColor = FadeColor
                };
                mainContainer.AddChild(backgroundView);

                ContextualMenuContainer = new UIElementAbsoluteContainer
                {
                    WidthMode = SizeMode.MatchParent,
                    HeightMode = SizeMode.MatchParent,
                    Visibility = Visibility.Invisible
                };
                // A tap anywhere on the full-size container closes the menu with animation.
                ContextualMenuContainer.SetClickAction(() => HideMenu(true), true);
                mainContainer.AddChild(ContextualMenuContainer);

                if (contextualMenuView != null)
                {
                    ContextualMenuContainer.AddChild(contextualMenuView);
                }
            }
        }

        #endregion

        #region Events

        /// <inheritdoc />
        public event EventHandler OnMenuHidden
        {
            add
            {
                // A handler that is already subscribed is not added again, so it runs once per
                // hide.
                if (!onMenuHidden.GetInvocationList().Contains(value))
                {
                    onMenuHidden += value;
                }
            }
            remove => onMenuHidden -= value;
        }

        #endregion

        #region General methods

        /// <inheritdoc />
        public void HideMenu(bool isAnimated)
        {
            // An animated hide during Hiding is ignored, but a non-animated one still proceeds and
            // cuts the running exit animation short.
            if (state == State.Hidden || (isAnimated && state == State.Hiding))
            {
                return;
            }

            // Cancelling the pending layout stops a show that has not started yet from running
            // after this hide.
            uiThreadQueue.Cancel(LayoutContextualMenu);
            DisposeAnim();
            if (isAnimated)
            {
                state = State.Hiding;
                // Pinning the view to the container bottom and the background to full opacity
                // makes the exit start from the shown layout, even if the entry animation was
                // interrupted.
                contextualMenuView.Y = ContextualMenuContainer.Height - contextualMenuView.Height;
                backgroundView.Opacity = 1f;
                var set = new AnimationSet();
                var bgOpacity = new FloatPropertyAnimation(backgroundView)
                {
                    Duration = ANIMATION_DURATION,
                    Interpolator = AnimationEasing.EaseOut,
                    PropertyGetter = () => backgroundView.Opacity,
                    PropertySetter = opacity =>
                    {
                        if (backgroundView != null)
                        {
                            backgroundView.Opacity = opacity;
                        }
                    },
                    ToValue = 0f
                };
                set.Add(bgOpacity);
                var ty = new TranslateAnimation(contextualMenuView)
                {
                    Duration = ANIMATION_DURATION,
                    Interpolator = AnimationEasing.EaseOut
                };
                //Y => from top => avec cellule visible => to bottom 
                ty.TranslateFromToRelativeView(contextualMenuView, 0f, contextualMenuView, 0f, contextualMenuView, 0f, ContextualMenuContainer, 1f);
                set.Add(ty);
                // A canceled run, or a state changed by a later ShowMenu, leaves this stale hide
                // without effect. Clearing alreadyAnimated makes the next show fade in again.
                set.OnAnimationEndAction = wasCanceled =>
                {
                    if (wasCanceled || state != State.Hiding)
                    {
                        return;
                    }

                    alreadyAnimated = false;
                    HandleEndOfHidingMenu();
                };
                anim = set;
                set.Start();
            }
            else
            {
                alreadyAnimated = true;
                HandleEndOfHidingMenu();
            }
        }

        /// <inheritdoc />
        public void Reset()
        {
            // The pending layout is cancelled first because LayoutContextualMenu dereferences
            // mainContainer, which is cleared below. After Reset, MenuCanvas must be assigned
            // again before showing.
            uiThreadQueue.Cancel(LayoutContextualMenu);
            mainContainer?.RemoveChild(backgroundView);
            backgroundView?.Dispose();

            mainContainer?.RemoveChild(ContextualMenuContainer);
            ContextualMenuContainer?.Dispose();

            contextualMenuView = null;
            // Drops every subscriber by restoring the empty handler.
            onMenuHidden = (sender, e) => { };

            DisposeAnim();
            state = State.Hidden;
            alreadyAnimated = false;
            backgroundView = null;
            mainContainer = null;
            ContextualMenuContainer = null;
        }

        /// <inheritdoc />
        public void ShowMenu()
        {
            // Hiding is not rejected: the hide animation is disposed and the state becomes
            // Showing, so its end callback no longer applies.
            if (state == State.Shown || state == State.Showing)
            {
                return;
            }

            uiThreadQueue.Cancel(LayoutContextualMenu);
            DisposeAnim();
            // The state changes immediately although nothing is visible for the 25-unit delay, so
            // repeated calls during that delay are ignored.
            state = State.Showing;
            // We have to wait for the view beneath to be layouted otherwise the arrow position is weird
            uiThreadQueue.PostDelayed(LayoutContextualMenu, 25);
        }

        /// <summary>
        /// Animates the opening.
        /// </summary>
        /// <param name="menuAlreadyExists">Value indicating if the menu is already exists.</param>
        private void AnimateMenuIn(bool menuAlreadyExists)
        {
            AnimationSet inAnimationSet = new AnimationSet();
            if (!menuAlreadyExists)
            {
                // A first show fades the background in from fully transparent.
                backgroundView.Opacity = 0f;
                var bgOpacity = new FloatPropertyAnimation(backgroundView)
                {
                    Duration = ANIMATION_DURATION,
                    Interpolator = AnimationEasing.EaseOut,
                    PropertyGetter = () => backgroundView.Opacity,
                    PropertySetter = opacity =>
                    {
                        if (backgroundView != null)
                        {
                            backgroundView.Opacity = opacity;
                        }
                    },
                    ToValue = 1f
                };
                inAnimationSet.Add(bgOpacity);
            }
            else
            {
                backgroundView.Opacity = 1f;
            }

            //Reset position from the previous one
            TranslateAnimation resetReframping = new TranslateAnimation(contextualMenuView)
            {
                Duration = 0
            };

            //Y => from top => avec cellule visible => to bottom 
            resetReframping.TranslateFromToRelativeView(contextualMenuView, 0f,
                                                        contextualMenuView, 0f,
                                                        contextualMenuView, 0f,
                                                        ContextualMenuContainer, 1f);
            // This zero-duration step runs first in the set, putting the view back at its start
            // position before the timed slide.
            inAnimationSet.Add(resetReframping);

            TranslateAnimation ty = new TranslateAnimation(contextualMenuView)
            {
                Duration = ANIMATION_DURATION,
                Interpolator = AnimationEasing.EaseOut
            };

            //Y => from top => avec cellule visible => to bottom 
            ty.TranslateFromToRelativeView(contextualMenuView, 0f,
                                          contextualMenuView, 0f,
                                          ContextualMenuContainer, 1f,
                                          contextualMenuView, -1f);
            inAnimationSet.Add(ty);

            // The container becomes visible only when the set starts, so the view is not seen
            // before the translations place it.
            inAnimationSet.OnAnimationStartAction = () => ContextualMenuContainer.Visibility = Visibility.Visible;
            // Only an uncancelled run that is still in Showing reaches Shown; a HideMenu in
            // between has already changed the state.
            inAnimationSet.OnAnimationEndAction = wasCanceled =>
            {
                if (wasCanceled)
                {
                    return;
                }

                if (state != State.Showing)
                {
                    return;
                }

                state = State.Shown;
            };
            anim = inAnimationSet;
            inAnimationSet.Start();
        }

        /// <summary>
        /// Stops the created animation by disposing it.
        /// </summary>
        private void DisposeAnim()
        {
            if (anim == null)
            {
                return;
            }

            // Setting the field to null makes later calls no-ops until a new animation is stored.
            anim.Dispose();
            anim = null;
        }

        /// <summary>
        /// Invokes the on menu hidden event.
        /// </summary>
        private void InvokeOnMenuHidden()
        {
            // Never null, because the field starts with and is reset to an empty handler.
            onMenuHidden(this, EventArgs.Empty);
        }

        /// <summary>
        /// Launches the layout.
        /// </summary>
        private void LayoutContextualMenu()
        {
            // Undoes the Gone set by HandleEndOfHidingMenu. This runs from the UI queue after the
            // delay posted by ShowMenu.
            mainContainer.Visibility = Visibility.Visible;
            if (!alreadyAnimated)
            {
                //Animate in from top
                alreadyAnimated = true;
                AnimateMenuIn(false);
            }
            else
            {
                //Animate in just on Y axis
                AnimateMenuIn(true);
            }
        }

        /// <summary>
        /// Determines what to do when the menu is hide.
        /// </summary>
        private void HandleEndOfHidingMenu()
        {
            // The state is set before handlers run, so a handler that calls ShowMenu sees Hidden
            // and is accepted.
            state = State.Hidden;
            if (ContextualMenuContainer != null)
            {
                ContextualMenuContainer.Visibility = Visibility.Invisible;
            }

            if (mainContainer != null)
            {
                mainContainer.Visibility = Visibility.Gone;
            }

            InvokeOnMenuHidden();
        }

        #endregion
    }
}
