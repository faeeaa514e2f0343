using Cyrodor.UI.Core.API.Animator;
using Cyrodor.UI.Core.API.Service;
using Cyrodor.UI.Core.API.UIElement;
using AnimationEasing = Cyrodor.UI.Core.API.Animation.AnimationEasing;

namespace Cyrodor.UI.Core.API.Animation.Implementation
{
    /// <summary>
    /// Represents a <see cref="IMultiAnimation"/> implementation. 
    /// Is not disposed between start and definition so you could use it multiple times by just changing the definition. 
    /// </summary>
    public class MultiAnimation : BaseAnimation, IMultiAnimation
    {
        /// <summary>
        /// Rotation animation settings 
        /// </summary>
        /// <summary>
        /// Rotate by value used in <see cref="RotateStrategy.By"/>. 
        /// </summary>
        public float ByRotationDelta { get; private set; }

        /// <summary>
        /// Start rotation delta value used in <see cref="RotateStrategy.FromTo"/>. 
        /// </summary>
        public float FromRotationDelta { get; private set; }

        /// <summary>
        /// Strategy to use for rotation animation. 
        /// </summary>
        public RotateStrategy RotateStrategy { get; private set; }

        /// <summary>
        /// End rotation delta value used for <see cref="RotateStrategy.To"/> and <see cref="RotateStrategy.FromTo"/>. 
        /// </summary>
        public float ToRotationDelta { get; private set; }


        /// <summary>
        /// Scale animation settings. 
        /// </summary>
        /// <summary>
        /// Determines whether scale animation is used in case of using this animation as a part of a <see cref="IAnimationSet"/>. 
        /// </summary>
        public bool IsScaleUsed { get; private set; }

        /// <summary>
        /// Scale X value used in <see cref="ScaleStrategy.By"/> strategy. 
        /// </summary>
        public float ByScaleX { get; private set; }

        /// <summary>
        /// Scale Y value used in <see cref="ScaleStrategy.By"/> strategy. 
        /// </summary>
        public float ByScaleY { get; private set; }

        /// <summary>
        /// Start scale X value used in <see cref="ScaleStrategy.FromTo"/> strategy. 
        /// </summary>
        public float FromScaleX { get; private set; }

        /// <summary>
        /// Start scale Y value used in <see cref="ScaleStrategy.FromTo"/> strategy. 
        /// </summary>
        public float FromScaleY { get; private set; }

        /// <summary>
        /// Strategy for scaling this animation. Relevant when <see cref="IsScaleUsed"/> set to true. 
        /// </summary>
        public ScaleStrategy ScaleStrategy { get; private set; }

        /// <summary>
        /// End scale X value used in <see cref="ScaleStrategy.To"/> and <see cref="ScaleStrategy.FromTo"/> strategies.  
        /// </summary>
        public float ToScaleX { get; private set; }

        /// <summary>
        /// End scale Y value used in <see cref="ScaleStrategy.To"/> and <see cref="ScaleStrategy.FromTo"/> strategies.  
        /// </summary>
        public float ToScaleY { get; private set; }


        /// <summary>
        /// Translate animation settings 
        /// </summary>
        /// <summary>
        /// Delta X value used in <see cref="TranslateStrategy.By"/> strategy. 
        /// Represents a value of pixels. 
        /// </summary>
        public int ByXDelta { get; private set; }

        /// <summary>
        /// Delta Y value used in <see cref="TranslateStrategy.By"/> strategy. 
        /// Represents a value of pixels. 
        /// </summary>
        public int ByYDelta { get; private set; }

        /// <summary>
        /// Start Delta X value used in <see cref="TranslateStrategy.FromTo"/> strategy. 
        /// Represents a value of pixels. 
        /// </summary>
        public int FromXDelta { get; private set; }

        /// <summary>
        /// Start Delta X ratio value used in <see cref="TranslateStrategy.RelativeFromRelativeTo"/> strategy. 
        /// Represents a 0 - 1 ratio value
        /// </summary>
        public float FromXDeltaRatio { get; private set; }

        /// <summary>
        /// <see cref="IUIElement"/> that determines by its dimensions the start X location in case <see cref="TranslateStrategy.RelativeFromRelativeTo"/> strategy used
        /// </summary>
        public IUIElement FromXView { get; private set; }

        /// <summary>
        /// Start Delta Y value used in <see cref="TranslateStrategy.FromTo"/> strategy. 
        /// Represents a value of pixels. 
        /// </summary>
        public int FromYDelta { get; private set; }

        /// <summary>
        /// Start Delta Y ratio value used in <see cref="TranslateStrategy.RelativeFromRelativeTo"/> strategy. 
        /// Represents a 0 - 1 ratio value
        /// </summary>
        public float FromYDeltaRatio { get; private set; }

        /// <summary>
        /// <see cref="IUIElement"/> that determines by its dimensions the start Y location in case <see cref="TranslateStrategy.RelativeFromRelativeTo"/> strategy used
        /// </summary>
        public IUIElement FromYView { get; private set; }

        /// <summary>
        /// Strategy for translating this animation in vector space. Relevant when <see cref="IsTranslateUsed"/> set to true. 
        /// </summary>
        public TranslateStrategy TranslateStrategy { get; private set; }

        /// <summary>
        /// End delta X value used if <see cref="TranslateStrategy"/> set to <see cref="TranslateStrategy.FromTo"/> or <see cref="TranslateStrategy.To"/> 
        /// Represents a value of pixels. 
        /// </summary>
        public int ToXDelta { get; private set; }

        /// <summary>
        /// End Delta X ratio value used in <see cref="TranslateStrategy.RelativeFromRelativeTo"/> strategy. 
        /// Represents a 0 - 1 ratio value
        /// </summary>
        public float ToXDeltaRatio { get; private set; }

        /// <summary>
        /// <see cref="IUIElement"/> that determines by its dimensions the end X location in case <see cref="TranslateStrategy.RelativeFromRelativeTo"/> strategy used
        /// </summary>
        public IUIElement ToXView { get; private set; }

        /// <summary>
        /// End delta Y value used if <see cref="TranslateStrategy"/> set to <see cref="TranslateStrategy.FromTo"/> or <see cref="TranslateStrategy.To"/> 
        /// Represents a value of pixels. 
        /// </summary>
        public int ToYDelta { get; private set; }

        /// <summary>
        /// End Delta Y ratio value used in <see cref="TranslateStrategy.RelativeFromRelativeTo"/> strategy. 
        /// Represents a 0 - 1 ratio value
        /// </summary>
        public float ToYDeltaRatio { get; private set; }

        /// <summary>
        /// <see cref="IUIElement"/> that determines by its dimensions the end Y location in case <see cref="TranslateStrategy.RelativeFromRelativeTo"/> strategy used
        /// </summary>
        public IUIElement ToYView { get; private set; }

        /// <summary>
        /// Specifies whether the accompanying <see cref="IMultiAnimation"/> is translating. 
        /// Translation means moving with either or both of the X and Y axes.
        /// </summary>
        public bool IsTranslateUsed { get; private set; }

        /// <summary>
        /// Creates a new instance of <see cref="MultiAnimation"/>. 
        /// </summary>
        public MultiAnimation(IUIElement uiElement) : base(uiElement) { }

        /// <summary>
        /// Specifies that rotation animation is used. 
        /// Relevant when used as part of an <see cref="IAnimationSet"/>. 
        /// </summary>
        public bool IsRotateUsed { get; private set; }

        /// <summary>
        /// {@inheritDoc}
        /// </summary>
        public void RotateBy(float byRotationDelta)
        {
            // Each preset setter also marks that preset as used, so the multi animator knows which
            // effects to run. Calling another setter of the same preset replaces its strategy.
            ByRotationDelta = byRotationDelta;
            RotateStrategy = RotateStrategy.By;
            IsRotateUsed = true;
        }

        /// <summary>
        /// {@inheritDoc}
        /// </summary>
        public void RotateFromTo(float fromRotationDelta, float toRotationDelta)
        {
            // Only the FromTo values and the strategy change. Values stored earlier for other
            // strategies are kept but no longer used.
            FromRotationDelta = fromRotationDelta;
            ToRotationDelta = toRotationDelta;
            RotateStrategy = RotateStrategy.FromTo;
            IsRotateUsed = true;
        }

        /// <summary>
        /// {@inheritDoc}
        /// </summary>
        public void RotateTo(float toRotationDelta)
        {
            // FromRotationDelta is left unchanged, since the To strategy starts from the element's
            // current rotation.
            ToRotationDelta = toRotationDelta;
            RotateStrategy = RotateStrategy.To;
            IsRotateUsed = true;
        }

        /// <inheritdoc cref="IScaleAnimation.ScaleBy(float, float)"/>
        public void ScaleBy(float byScaleX, float byScaleY)
        {
            // The last scale call wins, because ScaleStrategy holds only one strategy at a time.
            ByScaleX = byScaleX;
            ByScaleY = byScaleY;
            ScaleStrategy = ScaleStrategy.By;
            IsScaleUsed = true;
        }

        /// <inheritdoc cref="IScaleAnimation.ScaleFromTo(float, float, float, float)" />
        public void ScaleFromTo(float fromScaleX, float toScaleX, float fromScaleY, float toScaleY)
        {
            // Argument order is fromX, toX, fromY, toY, not from pair then to pair.
            FromScaleX = fromScaleX;
            ToScaleX = toScaleX;
            FromScaleY = fromScaleY;
            ToScaleY = toScaleY;
            ScaleStrategy = ScaleStrategy.FromTo;
            IsScaleUsed = true;
        }

        /// <inheritdoc cref="IScaleAnimation.ScaleTo(float, float)" />
        public void ScaleTo(float toScaleX, float toScaleY)
        {
            // From values are left unchanged, since the To strategy starts from the element's
            // current scale.
            ToScaleX = toScaleX; 
            ToScaleY = toScaleY;
            ScaleStrategy = ScaleStrategy.To;
            IsScaleUsed = true;
        }

        /// <inheritdoc cref="ITranslateAnimation.TranslateBy(int, int)"/>
        public void TranslateBy(int byXDelta, int byYDelta)
        {
            // Deltas are whole pixels, unlike the relative strategy, which uses float ratios.
            ByXDelta = byXDelta;
            ByYDelta = byYDelta;
            TranslateStrategy = TranslateStrategy.By;
            IsTranslateUsed = true;
        }

        /// <inheritdoc cref="ITranslateAnimation.TranslateFromTo(int, int, int, int)"/>
        public void TranslateFromTo(int fromXDelta, int toXDelta, int fromYDelta, int toYDelta)
        {
            // Argument order is fromX, toX, fromY, toY, as in ScaleFromTo.
            FromXDelta = fromXDelta;
            ToXDelta = toXDelta;
            FromYDelta = fromYDelta;
            ToYDelta = toYDelta;
            TranslateStrategy = TranslateStrategy.FromTo;
            IsTranslateUsed = true;
        }

        /// <inheritdoc cref="ITranslateAnimation.TranslateFromToRelativeView(IUIElement, float, IUIElement, float, IUIElement, float, IUIElement, float)"/>
        public void TranslateFromToRelativeView(IUIElement fromXView, float fromXDeltaRatio, IUIElement toXView, float toXDeltaRatio, IUIElement fromYView, float fromYDeltaRatio, IUIElement toYView, float toYDeltaRatio)
        {
            // Each axis may be measured against a different view. For example, a FromXView 400 px
            // wide with a ratio of -1 starts the element 400 px to the left.
            FromXView = fromXView;
            FromXDeltaRatio = fromXDeltaRatio;
            ToXView = toXView;
            ToXDeltaRatio = toXDeltaRatio;
            FromYView = fromYView;
            FromYDeltaRatio = fromYDeltaRatio;
            ToYView = toYView;
            ToYDeltaRatio = toYDeltaRatio;
            // The pixel deltas are left unchanged. The animator resolves the ratios against the
            // views at run time.
            TranslateStrategy = TranslateStrategy.RelativeFromRelativeTo;
            IsTranslateUsed = true;
        }

        /// <inheritdoc cref="ITranslateAnimation.TranslateTo(int, int)" />
        public void TranslateTo(int toXDelta, int toYDelta)
        {
            // From values are left unchanged, since the To strategy starts from the element's
            // current position.
            ToXDelta = toXDelta;
            ToYDelta = toYDelta;
            TranslateStrategy = TranslateStrategy.To;
            IsTranslateUsed = true;
        }

        /// <summary>
        /// Specifies whether the accompanying <see cref="IMultiAnimation"/> is animating the alpha value. 
        /// </summary>
        public bool IsAlphaUsed { get; private set; }

        /// <summary>
        /// Backing field only. The setter below also switches alpha on.
        /// </summary>
        float toAlpha;

        /// <summary>
        /// Gets this animation's to alpha value. 
        /// From alpha is not specified and always uses the current element's alpha value. 
        /// Setting this will make the animation <see cref="IsAlphaUsed"/>.
        /// </summary>
        public float ToAlpha
        {
            get => toAlpha;
            // Any assignment, even of the current value, enables the alpha effect. Once enabled,
            // it cannot be switched off again.
            set
            {
                toAlpha = value;
                IsAlphaUsed = true;
            }
        }

        /// <summary>
        /// Multi animator that animates the animation. Available only when the animation is running. 
        /// </summary>
        internal IMultiAnimator MultiAnimator { get; set; } 

        /// <summary>
        /// {@inheritDoc}
        /// </summary>
        internal override IAnimator CreateAnimator()
        {
            // A new animator is resolved on each call and replaces the earlier reference.
            MultiAnimator = ServiceLocator.GetService<IMultiAnimator>();
            return MultiAnimator;
        }

        /// <summary>
        /// {@inheritDoc}
        /// </summary>
        protected override void SetupAnimator()
        {
            // Linked only when the locator returned an animator.
            if (MultiAnimator != null)
            {
                MultiAnimator.MultiAnimation = this;
            }
        }
    }
}
