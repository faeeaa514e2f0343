/*
 * Animates one view's alpha, translation, scale and rotation as a single ViewPropertyAnimator run.
 * Start cancels any previous run, takes the view's animator, applies the start delay, duration and
 * interpolator from MultiAnimation, and attaches a listener that updates isRunning and forwards
 * the start and end actions. It then queues target values for each enabled property group
 * according to its strategy and starts them together. Cancel and Dispose stop the run and release
 * the listener; Dispose also drops MultiAnimation.
 */
using Android.Animation;
using Android.Runtime;
using Android.Views;
using Cyrodor.UI.Android.API.Utils;
using Cyrodor.UI.Core.API.Animation;
using Cyrodor.UI.Core.API.Animator;
using System;
using System.Drawing;

namespace Cyrodor.UI.Android.API.Animator
{
    /// <summary>
    /// Animates alpha, translation, scale and rotation together through the view's
    /// ViewPropertyAnimator.
    /// </summary>
    public class MultiAnimator : IMultiAnimator
    {
        /// <summary>
        /// Kept so Cancel can detach it from the animator and dispose it.
        /// </summary>
        private AnimatorListener animatorListener;
        /// <summary>
        /// Changes only inside the listener callbacks, so it follows the platform's start and end
        /// notifications rather than the calls to Start or Cancel.
        /// </summary>
        private bool isRunning;
        /// <summary>
        /// Held between Start and Cancel so a later Cancel can stop the run Start began.
        /// </summary>
        private ViewPropertyAnimator viewPropertyAnimator;

        public IAnimation Animation => MultiAnimation;
        public IMultiAnimation MultiAnimation { get; set; }

        /// <summary>
        /// Each step is null-conditional, so Cancel works before the first Start and when called
        /// repeatedly. The listener is detached before it is disposed, so the view's shared
        /// animator keeps no reference to a disposed object.
        /// </summary>
        public void Cancel()
        {
            viewPropertyAnimator?.Cancel();
            viewPropertyAnimator?.SetListener(null);
            animatorListener?.Dispose();
            animatorListener = null;
        }

        /// <summary>
        /// Cancels the run and releases MultiAnimation through Dispose(bool).
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Returns the flag kept by the listener, not a state read from the view.
        /// </summary>
        public bool IsRunning()
        {
            return isRunning;
        }

        /// <summary>
        /// Each call replaces the previous run's targets, timing and listener with values read from
        /// the current MultiAnimation.
        /// </summary>
        public void Start()
        {
            Cancel();

            var animatedView = (global::Android.Views.View)MultiAnimation?.UIElement?.NativeElement;
            // Animate() returns the view's shared ViewPropertyAnimator, so delay, duration,
            // interpolator and listener are all set again on every Start.
            viewPropertyAnimator = animatedView?.Animate();

            // Without a native view, Animate() is never called, viewPropertyAnimator stays null
            // and Start ends after Cancel.
            if(animatedView != null && viewPropertyAnimator != null)
            {
                viewPropertyAnimator.SetStartDelay(MultiAnimation.StartDelay);
                viewPropertyAnimator.SetDuration(MultiAnimation.Duration);
                viewPropertyAnimator.SetInterpolator(new AnimationDataConversion().EasingToTimeInterpolator(MultiAnimation.Interpolator));

                // Copied to locals so the listener still calls the actions captured at Start after
                // MultiAnimation is replaced or cleared by Dispose.
                var runningAnimationStartAction = MultiAnimation.OnAnimationStartAction;
                var runningAnimationEndAction = MultiAnimation.OnAnimationEndAction;
                // The wrapper delegates set isRunning before the caller's actions run, so
                // IsRunning already reads true inside the start action and false inside the end
                // action.
                animatorListener = new AnimatorListener
                {
                    OnAnimationStartAction = delegate
                    {
                        isRunning = true;
                        runningAnimationStartAction?.Invoke();
                    },
                    OnAnimationEndAction = (wasCanceled) =>
                    {
                        isRunning = false;
                        runningAnimationEndAction?.Invoke(wasCanceled);
                    },
                };
                // Replaces any listener left on the view's shared animator by another user of it.
                viewPropertyAnimator.SetListener(animatorListener);

                // Property groups that are not enabled get no target, so the view keeps their
                // current values.
                if (MultiAnimation.IsAlphaUsed)
                {
                    viewPropertyAnimator.Alpha(MultiAnimation.ToAlpha);
                }

                // Translation values from MultiAnimation are passed through ConvertDpToPixels
                // before reaching the animator, except in RelativeFromRelativeTo, whose offsets
                // are already in pixels.
                if (MultiAnimation.IsTranslateUsed)
                {
                    switch (MultiAnimation.TranslateStrategy)
                    {
                        // Relative to the current translation. At 10 px, a By of 20 px ends at 30
                        // px.
                        case TranslateStrategy.By:
                            viewPropertyAnimator.TranslationXBy(MultiAnimation.ByXDelta.ConvertDpToPixels());
                            viewPropertyAnimator.TranslationYBy(MultiAnimation.ByYDelta.ConvertDpToPixels());
                            break;

                        // Absolute targets. A To of 0 returns the view to its laid-out position,
                        // whatever translation it had before.
                        case TranslateStrategy.To:
                            viewPropertyAnimator.TranslationX(MultiAnimation.ToXDelta.ConvertDpToPixels());
                            viewPropertyAnimator.TranslationY(MultiAnimation.ToYDelta.ConvertDpToPixels());
                            break;

                        case TranslateStrategy.FromTo:
                            // The view jumps to the start values at once, before the start delay
                            // elapses.
                            animatedView.TranslationX = MultiAnimation.FromXDelta.ConvertDpToPixels();
                            animatedView.TranslationY = MultiAnimation.FromYDelta.ConvertDpToPixels();
                            viewPropertyAnimator.TranslationX(MultiAnimation.ToXDelta.ConvertDpToPixels());
                            viewPropertyAnimator.TranslationY(MultiAnimation.ToYDelta.ConvertDpToPixels());
                            break;

                        // Reference positions are read from the screen now, so every view involved
                        // must already be laid out.
                        case TranslateStrategy.RelativeFromRelativeTo:
                            // The reference views are resolved separately for each axis, so
                            // horizontal and vertical alignment can follow different views.
                            var fromViewX = MultiAnimation.FromXView.NativeElement as View;
                            var toViewX = MultiAnimation.ToXView.NativeElement as View;
                            var fromViewY = MultiAnimation.FromYView.NativeElement as View;
                            var toViewY = MultiAnimation.ToYView.NativeElement as View;

                            // The start and end offsets are both computed before the view is
                            // moved, so both are measured from the same on-screen position.
                            var fromRelativeTranslation = CalculateRelativeTranslation(
                                animatedView: animatedView,
                                relativeUIViewX: fromViewX,
                                deltaXRatio: MultiAnimation.FromXDeltaRatio,
                                relativeUIViewY: fromViewY,
                                deltaYRatio: MultiAnimation.FromYDeltaRatio);
                            var toRelativeTranslation = CalculateRelativeTranslation(
                                animatedView: animatedView,
                                relativeUIViewX: toViewX,
                                deltaXRatio: MultiAnimation.ToXDeltaRatio,
                                relativeUIViewY: toViewY,
                                deltaYRatio: MultiAnimation.ToYDeltaRatio);

                            // Both offsets are measured from the view's current position. The end
                            // target is therefore added to the original translation, not the
                            // shifted one. With translation 0, a from offset of 50 and a to offset
                            // of 200, the view jumps to 50 and animates to 200.
                            var translationX = animatedView.TranslationX;
                            var translationY = animatedView.TranslationY;
                            animatedView.TranslationX += fromRelativeTranslation.X;
                            animatedView.TranslationY += fromRelativeTranslation.Y;
                            viewPropertyAnimator.TranslationX(translationX + toRelativeTranslation.X);
                            viewPropertyAnimator.TranslationY(translationY + toRelativeTranslation.Y);
                            break;

                        // Any other strategy value throws NotImplementedException naming it.
                        default:
                            throw new NotImplementedException("Translate strategy " + MultiAnimation.TranslateStrategy.ToString() + " is not implemented in Animator.Start");
                    }
                }

                // Scale factors are used as given, with no conversion.
                if (MultiAnimation.IsScaleUsed)
                {
                    switch (MultiAnimation.ScaleStrategy)
                    {
                        case ScaleStrategy.By:
                            // Multiplies the current scale. 1.5 with a By of 2 ends at 3.
                            viewPropertyAnimator.ScaleX(animatedView.ScaleX * MultiAnimation.ByScaleX);
                            viewPropertyAnimator.ScaleY(animatedView.ScaleY * MultiAnimation.ByScaleY);
                            break;

                        // Absolute factors: 1 is the view's own size, 0.5 is half.
                        case ScaleStrategy.To:
                            viewPropertyAnimator.ScaleX(MultiAnimation.ToScaleX);
                            viewPropertyAnimator.ScaleY(MultiAnimation.ToScaleY);
                            break;

                        // As with translation, the view is set to the start scale at once and then
                        // animates to the end scale.
                        case ScaleStrategy.FromTo:
                            animatedView.ScaleX = MultiAnimation.FromScaleX;
                            animatedView.ScaleY = MultiAnimation.FromScaleY;
                            viewPropertyAnimator.ScaleX(MultiAnimation.ToScaleX);
                            viewPropertyAnimator.ScaleY(MultiAnimation.ToScaleY);
                            break;

                        default:
                            throw new NotImplementedException("Scale strategy " + MultiAnimation.ScaleStrategy.ToString() + " is not implemented in Animator.Start");
                    }
                }

                // Rotation values are in degrees and passed as given.
                if (MultiAnimation.IsRotateUsed)
                {
                    switch (MultiAnimation.RotateStrategy)
                    {
                        // Relative to the current rotation. At 30 degrees, a By of 45 ends at 75.
                        case RotateStrategy.By:
                            viewPropertyAnimator.RotationBy(MultiAnimation.ByRotationDelta);
                            break;

                        case RotateStrategy.To:
                            // Absolute target. From 350 degrees, a To of 10 travels back through
                            // 340 degrees instead of going forward 20.
                            viewPropertyAnimator.Rotation(MultiAnimation.ToRotationDelta);
                            break;

                        // The view is set to the start angle at once, then animated to the end
                        // angle.
                        case RotateStrategy.FromTo:
                            animatedView.Rotation = MultiAnimation.FromRotationDelta;
                            viewPropertyAnimator.Rotation(MultiAnimation.ToRotationDelta);
                            break;

                        default:
                            throw new NotImplementedException("Rotate strategy " + MultiAnimation.RotateStrategy.ToString() + " is not implemented in Animator.Start");
                    }
                }

                // All queued property targets run together with the same delay, duration and
                // interpolator.
                viewPropertyAnimator.Start();
            }
        }

        /// <summary>
        /// Only the managed path does work, since Cancel and clearing MultiAnimation need live
        /// objects.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                Cancel();
                MultiAnimation = null;
            }
        }

        /// <summary>
        /// Returns the pixel offset from the animated view's top-left on screen to a point inside
        /// the reference views. X and Y may come from different views. Example: animated left 100,
        /// reference left 300, width 200, ratio 0.5 gives 300 + 100 − 100 = 300.
        /// </summary>
        private PointF CalculateRelativeTranslation(global::Android.Views.View animatedView, global::Android.Views.View relativeUIViewX, float deltaXRatio, global::Android.Views.View relativeUIViewY, float deltaYRatio)
        {
            // GetLocationOnScreen writes the left edge to index 0 and the top edge to index 1.
            int[] coordinates = new int[2];
            animatedView.GetLocationOnScreen(coordinates);
            var animatedViewLeft = coordinates[0];
            var animatedViewTop = coordinates[1];

            // The coordinates array is reused. Each value is read before the next call overwrites
            // it.
            relativeUIViewX.GetLocationOnScreen(coordinates);
            var relativeTranslationViewXLeft = coordinates[0];
            relativeUIViewY.GetLocationOnScreen(coordinates);
            var relativeTranslationViewYTop = coordinates[1];

            // The ratio picks a point across the reference view's width or height. For Y: animated
            // top 50, reference top 400, height 100, ratio 0 gives 400 + 0 − 50 = 350, which lines
            // up the two top edges; ratio 1 gives 450, moving the animated top to the reference
            // bottom.
            var transitionX = relativeTranslationViewXLeft + relativeUIViewX.Width * deltaXRatio - animatedViewLeft;
            var transitionY = relativeTranslationViewYTop + relativeUIViewY.Height * deltaYRatio - animatedViewTop;

            return new PointF(transitionX, transitionY);
        }
    }
}
