using Cyrodor.UI.Core.API.Animator;
using Cyrodor.UI.Core.API.UIElement;

namespace Cyrodor.UI.Core.API.Animation.Implementation
{
    /// <summary>
    /// Represents a base class for 'Single' presets, that don't require pipelining (or their pipelining is hidden)
    /// Can be Invoked from an external context as it is directly maintained. 
    /// </summary>
    public abstract class BaseSinglePresetAnimation : BaseAnimation
    {
        /// <summary>
        /// Represents the underlying multi animation that is greatly utilized by the 'Single' presets to handle the concrete state animation manipulation. 
        /// </summary>
        protected MultiAnimation MultiAnimation { get; set; }

        /// <summary>
        /// Creates a new <see cref="BaseSinglePresetAnimation"/> with the underlying <see cref="MultiAnimation"/> instance. 
        /// </summary>
        protected BaseSinglePresetAnimation(IUIElement uiElement) : base(uiElement)
        {
            // Created once per preset; all the preset's setters write straight into this instance,
            // so it must exist before any of them is called.
            MultiAnimation = new MultiAnimation(uiElement);
        }

        /// <summary>
        /// Given by the Dispose pattern 
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // This preset owns the inner MultiAnimation, so it disposes it as well.
            if (disposing)
            {
                MultiAnimation?.Dispose();
                // Cleared so a repeated Dispose call, or a later SetupAnimator call, skips it
                // through the null checks.
                MultiAnimation = null;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// {@inheritDoc}
        /// </summary>
        protected override void SetupAnimator()
        {
            // Timing and callbacks are copied across at setup time, so changes made to this preset
            // after setup do not reach the inner animation.
            if (MultiAnimation != null)
            {
                // The inner animator is linked to the inner animation, not to this preset, because
                // it reads the strategy values stored there.
                MultiAnimation.MultiAnimator.MultiAnimation = MultiAnimation;
                MultiAnimation.Duration = Duration;
                MultiAnimation.StartDelay = StartDelay;
                MultiAnimation.Interpolator = Interpolator;
                MultiAnimation.OnAnimationStartAction = OnAnimationStartAction;
                MultiAnimation.OnAnimationEndAction = OnAnimationEndAction;
            }
        }

        /// <summary>
        /// Creates the underlying Multi animator. 
        /// </summary>
        internal override IAnimator CreateAnimator()
        {
            // The inner animation creates the animator and keeps it in its MultiAnimator, which
            // SetupAnimator then uses. Returns null once the preset is disposed.
            return MultiAnimation?.CreateAnimator();
        }
    }
}
