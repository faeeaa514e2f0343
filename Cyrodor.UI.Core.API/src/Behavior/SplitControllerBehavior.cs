/*
 * Lays out a main controller's view and a detail controller's view side by side in a horizontal
 * stack container and swaps the detail page on request. OnCreate builds that hierarchy and makes
 * it the main controller's view, so it has to run before SetDetailPage. SetDetailPage pauses and
 * optionally disposes the old detail controller, attaches the new one, reveals the detail pane the
 * first time (animated, or resized at once), then resumes it. The transition-complete call reaches
 * the new controller from the animation's end or from a delayed UI-queue action held in
 * delayedTransitionAction, which later page changes and Dispose cancel.
 */
using System;
using Cyrodor.UI.Core.API.Animation;
using Cyrodor.UI.Core.API.Controller;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.Threading;
using Cyrodor.UI.Core.API.UIElement.Container;
using Cyrodor.UI.Core.API.Animation.Implementation;
using Cyrodor.UI.Core.API.Logging;

namespace Cyrodor.UI.Core.API.Behavior
{
    public class SplitControllerBehavior : IBehavior, IDisposable
    {
        public const int DEFAULT_TRANSITION_DURATION_MS = 250;
        /// <summary>
        /// Default share of the width for the main pane; the detail pane gets the rest, e.g. 0.42
        /// and 0.58.
        /// </summary>
        public const float SPLIT_RATIO = 0.42f;

        public virtual IController DetailController { get; set; }
        public ISplitController MainController { get; set; }
        public bool DisposeControllerOnNavigation { get; set; } = true;
        public float MainViewRatio { get; set; } = SPLIT_RATIO;
        public int MainViewSize { get; set; } = 320;
        public UIElementStackContainer ParentContainer { get; set; } = new UIElementStackContainer
        {
            WidthMode = SizeMode.MatchParent,
            HeightMode = SizeMode.MatchParent,
            Orientation = Orientation.Horizontal
        };


        /**
         * @brief Duration in ms to wait before resuming the detail page after a page transition
         * @note This delay only applies when no animation is played during the transition
         * @note If ResumeDelay is inferior to 0, no delayed transition will occur.
         **/
        public int ResumeDelay { get; set; } = DEFAULT_TRANSITION_DURATION_MS;

        public SplitViewSizeOptions SizeOptions { get; set; } = SplitViewSizeOptions.Ratio;
        public int TransitionDuration { get; set; } = DEFAULT_TRANSITION_DURATION_MS;


        /// <summary>
        /// Starts at zero width and invisible. SetDetailPage uses its visibility to tell whether
        /// the pane has been revealed yet.
        /// </summary>
        protected IUIElementContainer DetailContainerView { get; private set; } = new UIElementAbsoluteContainer
        {
            WidthPercent = 0,
            HeightMode = SizeMode.MatchParent,
            Visibility = Visibility.Invisible
        };

        /// <summary>
        /// Takes the full width until the first detail page is shown.
        /// </summary>
        protected IUIElementContainer MainContainerView { get; private set; } = new UIElementAbsoluteContainer
        {
            WidthPercent = 1,
            HeightMode = SizeMode.MatchParent
        };

        readonly IUIThreadQueue uiThreadQueue;
        /**
         * @brief Scheduled action to complete page transition when no animation is played.
         * @note Set to null when no action is scheduled.
         **/
        Action delayedTransitionAction;

        public SplitControllerBehavior(IUIThreadQueue uiThreadQueue)
        {
            // A null queue throws ArgumentNullException.
            this.uiThreadQueue = uiThreadQueue ?? throw new ArgumentNullException(nameof(uiThreadQueue));
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public void DoBinding(Utils.Binding bindingView)
        {
        }

        public void OnCreate()
        {
            // Main is added before detail, so it comes first in the horizontal stack.
            ParentContainer.AddChild(MainContainerView);
            ParentContainer.AddChild(DetailContainerView);
            AddPageToContainer(MainContainerView, MainController);
            MainController.View = ParentContainer;
        }

        public void Pause()
        {
            DetailController?.Pause();
        }

        public void PauseTransitionComplete()
        {
            DetailController?.PauseTransitionComplete();
        }

        public void ResizeMainView()
        {
            DetailContainerView.Visibility = Visibility.Visible;
            // Only the Ratio option is supported; any other option throws NotImplementedException
            // after the pane has already been made visible.
            if (SizeOptions == SplitViewSizeOptions.Ratio)
            {
                MainContainerView.WidthPercent = MainViewRatio;
                DetailContainerView.WidthPercent = 1 - MainViewRatio;
                return;
            }
            throw new NotImplementedException();
        }

        public void Resume()
        {
            DetailController?.Resume();
        }

        public void ResumeTransitionComplete()
        {
            DetailController?.ResumeTransitionComplete();
        }

        public void SetDetailPage(IController detailPage, bool animated)
        {
            // A completion still pending for the previous page is withdrawn before that page is
            // paused.
            CancelDelayedTransition();

            DetailController?.Pause();
            DetailController?.PauseTransitionComplete();

            if (DisposeControllerOnNavigation)
            {
                DetailController?.Dispose();
            }

            // Removes the old page's view before the new view is attached.
            DetailContainerView.RemoveAllChild();
            DetailController = detailPage;
            // Creates the view only if the controller has none, so a reused controller keeps its
            // existing view.
            if (DetailController.View == null)
            {
                DetailController.CreateView();
            }

            AddPageToContainer(DetailContainerView, DetailController);
            if (DetailContainerView != null)
            {
                /// Prepare transitionController (DetailController's) resuming
                IController animatedController = DetailController;
                var resumeDelay = ResumeDelay;

                // Only on the first reveal. Animated: resumeDelay becomes -1 and completion comes
                // from the animation's end. Not animated: the panes resize at once and completion
                // waits ResumeDelay ms. Once the pane is visible, every later page waits
                // ResumeDelay ms.
                if (DetailContainerView.Visibility != Visibility.Visible)
                {
                    DetailContainerView.Visibility = Visibility.Visible;
                    if (animated)
                    {
                        resumeDelay = -1;
                        AnimateDetailPage(animatedController);
                    }
                    else
                    {
                        ResizeMainView();
                    }
                }

                MainController.OnDetailViewChanged(DetailController);
                // The new page is resumed before its transition-complete call, which arrives later
                // from the animation or the delayed action.
                DetailController.Resume();

                // A negative delay schedules nothing, e.g. after an animated reveal or when
                // ResumeDelay is below 0.
                if (resumeDelay >= 0)
                {
                    // Captures this page, so if another page replaces it before the delay ends,
                    // OnTransitionCompleted does nothing.
                    delayedTransitionAction = () => OnTransitionCompleted(animatedController);
                    uiThreadQueue.PostDelayed(delayedTransitionAction, resumeDelay);
                }
            }
        }

        /// <summary>
        /// The current detail controller is disposed here whatever DisposeControllerOnNavigation
        /// says; both pane containers are detached and disposed, and the main controller's
        /// navigation controller is disposed and cleared.
        /// </summary>
        protected virtual void Dispose (bool disposing)
        {
            if (disposing)
            {
                CancelDelayedTransition();

                DetailController?.Dispose();
                DetailController = null;
                if (MainContainerView != null)
                {
                    ParentContainer.RemoveChild(MainContainerView);
                    MainContainerView.Dispose();
                    MainContainerView = null;
                }
                if (DetailContainerView != null)
                {
                    ParentContainer.RemoveChild(DetailContainerView);
                    DetailContainerView.Dispose();
                    DetailContainerView = null;
                }
                ParentContainer = null;
                MainController.NavigationController?.Dispose();
                MainController.NavigationController = null;
            }
        }

        private void AddPageToContainer(IUIElementContainer pageContainer, IController page)
        {
            // A null container or page adds nothing.
            if (pageContainer != null && page != null)
            {
                pageContainer.AddChild(page.View);
            }
        }

        private void AnimateDetailPage(IController transitionController)
        {
            // Both widths ease from their current values (1 and 0 on the first reveal) to the
            // split ratio over TransitionDuration, e.g. 1 to 0.42 and 0 to 0.58.
            FloatPropertyAnimation mainViewAnim = new FloatPropertyAnimation(MainContainerView)
            {
                Duration = TransitionDuration,
                Interpolator = AnimationEasing.EaseOut,
                PropertyGetter = () => { return MainContainerView.WidthPercent; },
                PropertySetter = (float newValue) => { MainContainerView.WidthPercent = newValue; },
                ToValue = MainViewRatio,
            };

            FloatPropertyAnimation detailViewAnim = new FloatPropertyAnimation(DetailContainerView)
            {
                Duration = TransitionDuration,
                Interpolator = AnimationEasing.EaseOut,
                PropertyGetter = () => { return DetailContainerView.WidthPercent; },
                PropertySetter = (float newValue) => { DetailContainerView.WidthPercent = newValue; },
                ToValue = 1 - MainViewRatio,
            };

            AnimationSet goToStateAnimSet = new AnimationSet();
            goToStateAnimSet.Add(mainViewAnim);
            goToStateAnimSet.Add(detailViewAnim);
            // Runs whether or not the set was cancelled; OnTransitionCompleted checks that this
            // page is still current.
            goToStateAnimSet.OnAnimationEndAction = (bool isCancelled) =>
            {
                OnTransitionCompleted(transitionController);
            };
            goToStateAnimSet.Start();
        }

        /**
         * @brief Cancels a delayed action previously scheduled while switching pages.
         * 
         * @note This method does not stop new resumed DetailController when a transition is ongoing.
         **/
        private void CancelDelayedTransition()
        {
            // Withdraws the pending completion from the queue, and null marks that nothing is
            // scheduled.
            if (delayedTransitionAction != null)
            {
                uiThreadQueue.Cancel(delayedTransitionAction);
                delayedTransitionAction = null;
            }
        }

        private void OnTransitionCompleted(IController transitionController)
        {
            // The completion is ignored if the page has been replaced or cleared since it was
            // scheduled.
            if (DetailController != null && DetailController == transitionController)
            {
                // Cleared because the scheduled action, if there was one, has now run.
                delayedTransitionAction = null;
                transitionController.ResumeTransitionComplete();
            }
        }
    }
}
