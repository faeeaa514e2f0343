using System;
using Cyrodor.UI.Core.API.Animation;
using Cyrodor.UI.Core.API.Animation.Implementation;
using Cyrodor.UI.Core.API.Controller;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.Style;
using Cyrodor.UI.Core.API.Style.Interface;
using Cyrodor.UI.Core.API.Style.Interface.Implementor;
using Cyrodor.UI.Core.API.UIElement.Container;

namespace Cyrodor.UI.Core.API.UIElement
{
    /// <summary>
    /// Navigation bar over the screens: a left, a title and a right container whose content each
    /// controller sets, with a back button that runs BackAction. CreateView builds the layout.
    /// </summary>
    public class HeaderElement : ConstraintContainer
    {
        public new static UIElementStyle Style { get; } = new UIElementStyle
        {
            Height = 50,
            HeightMode = SizeMode.Fix
        };

        /// <summary>
        /// The back button of the header whose view was built last; a controller shows it by
        /// making it its left navigation item.
        /// </summary>
        public static IUIElement BackButton { get; private set; }

        private readonly string defaultBack;
        private readonly string defaultBackPressed;

        private IUIElement leftElement;
        private IUIElement centerElement;
        private IUIElement rightElement;
        private IUIElement titleElement;

        public HeaderElement(string defaultBack, string defaultBackPressed)
            : base(typeof(IUIElementStyleImplementor), Style)
        {
            this.defaultBack = defaultBack;
            this.defaultBackPressed = defaultBackPressed;
        }

        public IHeaderAnimationDelegate AnimationDelegate { get; set; } = new DefaultHeaderAnimation();

        public Action BackAction { get; set; }

        public TextElementStyle DefaultTitleStyle { get; } = new TextElementStyle
        {
            TextAlignment = TextAlignment.Center,
            Lines = 1,
            HeightMode = SizeMode.Wrap,
            WidthMode = SizeMode.Wrap
        };

        public ConstraintContainer LeftContainer { get; private set; }

        public ConstraintContainer RightContainer { get; private set; }

        public ConstraintContainer TitleContainer { get; private set; }

        public void CreateView()
        {
            CreateHeaderLayout();
            CreateRelations();
        }

        public void SetCenterElement(IUIElement element, bool animated)
        {
            var ownTitle = titleElement;
            titleElement = null;
            ReplaceElement(TitleContainer, ref centerElement, element, animated, AnimationDelegate.AnimateTitleElementOut, AnimationDelegate.AnimateTitleElementIn, ownTitle);
        }

        public void SetLeftElement(IUIElement element, bool animated)
        {
            ReplaceElement(LeftContainer, ref leftElement, element, animated, AnimationDelegate.AnimateLeftElementOut, AnimationDelegate.AnimateLeftElementIn, null);
        }

        public void SetRightElement(IUIElement element, bool animated)
        {
            ReplaceElement(RightContainer, ref rightElement, element, animated, AnimationDelegate.AnimateRightElementOut, AnimationDelegate.AnimateRightElementIn, null);
        }

        /// <summary>
        /// Without animation a shown title only changes its text; otherwise a new title fades in
        /// over the old one, which is disposed once it has faded out.
        /// </summary>
        public void SetTitle(string title, bool animated = false)
        {
            if (!animated && titleElement != null && centerElement == titleElement)
            {
                ((ITextElement) titleElement).Text = title;
                return;
            }

            var ownTitle = titleElement;
            titleElement = new TextElement(DefaultTitleStyle) { Text = title };
            ReplaceElement(TitleContainer, ref centerElement, titleElement, animated, AnimationDelegate.AnimateTitleElementOut, AnimationDelegate.AnimateTitleElementIn, ownTitle);
        }

        /// <summary>
        /// An animated hide slides the header out and sets the visibility at the end; an animated
        /// show sets it first and slides the header in.
        /// </summary>
        public void SetVisibility(Visibility visibility, bool animated, AnimationDirection animationDirection)
        {
            if (Visibility == visibility)
            {
                return;
            }

            if (!animated || Parent == null)
            {
                Visibility = visibility;
            }
            else if (visibility == Visibility.Visible)
            {
                Visibility = visibility;
                AnimationDelegate.AnimateVisibilityVisible(this, animationDirection).Start();
            }
            else
            {
                var animation = AnimationDelegate.AnimateVisibilityGone(this, animationDirection);
                animation.OnAnimationEndAction = finished => Visibility = visibility;
                animation.Start();
            }
        }

        /// <summary>
        /// Builds the three containers and the back button; subclasses add their own elements after
        /// calling this.
        /// </summary>
        protected virtual void CreateHeaderLayout()
        {
            LeftContainer = new ConstraintContainer { HeightMode = SizeMode.MatchParent, WidthMode = SizeMode.Wrap };
            TitleContainer = new ConstraintContainer { HeightMode = SizeMode.MatchParent, WidthMode = SizeMode.Wrap };
            RightContainer = new ConstraintContainer { HeightMode = SizeMode.MatchParent, WidthMode = SizeMode.Wrap };
            AddChild(LeftContainer);
            AddChild(TitleContainer);
            AddChild(RightContainer);

            if (NativeElement is IHeaderNativeElement nativeHeader)
            {
                nativeHeader.LeftContainer = LeftContainer;
                nativeHeader.RightContainer = RightContainer;
            }

            var backButton = new ImageButtonElement
            {
                Image = defaultBack,
                ImagePressed = defaultBackPressed,
                HeightMode = SizeMode.MatchParent,
                WidthMode = SizeMode.Wrap
            };
            backButton.SetClickAction(() => BackAction?.Invoke());
            BackButton = backButton;
        }

        /// <summary>
        /// Pins the side containers to the edges and centres the title.
        /// </summary>
        protected virtual void CreateRelations()
        {
            var constraintSet = new SCConstraintSet();
            constraintSet.Clone(this);
            constraintSet.Connect(LeftContainer, ConstraintSide.Left, null, ConstraintSide.Left, 0);
            constraintSet.CenterHorizontally(TitleContainer, null);
            constraintSet.Connect(RightContainer, ConstraintSide.Right, null, ConstraintSide.Right, 0);
            constraintSet.ApplyTo(this);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                AnimationDelegate?.Dispose();
                AnimationDelegate = null;
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// The old element leaves its container (at the end of its fade-out when animated) unless it
        /// was set again meanwhile; an element the header made itself is disposed instead.
        /// </summary>
        private void ReplaceElement(ConstraintContainer container, ref IUIElement current, IUIElement element, bool animated,
            Func<IUIElement, IAnimation> animateOut, Func<IUIElement, IAnimation> animateIn, IUIElement ownElement)
        {
            var old = current;
            if (old == element)
            {
                return;
            }

            current = element;
            var slot = current;
            Action<IUIElement> release = removed =>
            {
                if (removed == ownElement)
                {
                    removed.Dispose();
                }
                else if (removed != slot && container.Contains(removed))
                {
                    container.RemoveChild(removed);
                }
            };

            if (old != null)
            {
                if (animated)
                {
                    var outAnimation = animateOut(old);
                    outAnimation.OnAnimationEndAction = finished => release(old);
                    outAnimation.Start();
                }
                else
                {
                    release(old);
                }
            }

            if (element != null)
            {
                element.Opacity = 1;
                container.AddChild(element);
                if (animated)
                {
                    animateIn(element).Start();
                }
            }
        }
    }
}
