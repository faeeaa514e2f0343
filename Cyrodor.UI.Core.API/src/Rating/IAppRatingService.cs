/*
 * Drives an app rating workflow: callers initialize it with settings, record launches and points,
 * and start the review workflow, while the status enums name the user's answer at each prompt.
 * AppLaunched is meant to be called at each launch, and DontAskAgain exposes the stored opt-out.
 */
using System;
using System.ComponentModel;

namespace Cyrodor.UI.Core.API.Rating
{
    public enum AppRatingInitialFeedbackStatus
    {
        Satisfied,
        NotSatisfied,
        AskLater
    }

    /// <summary>
    /// Answer options for the follow-up prompts that ask for feedback or a review.
    /// </summary>
    public enum AppRatingFeedbackStatus
    {
        AskLater,
        DontAskAgain,
        LeaveFeedback
    }

    public enum AppRatingReviewStatus
    {
        AskLater,
        DontAskAgain,
        LeaveReview
    }

    public interface IAppRatingService
    {
        bool DontAskAgain { get; }

        void AddPoints(int points);

        /// <summary>
        /// Should be called at app launch
        /// </summary>
        void AppLaunched();

        void Cancel();

        AppRatingCallbackInfo GetAppRatingInfo();

        void Initialize(AppRatingSettings settings);

        /*
         * added for testing
         */

        [EditorBrowsable(EditorBrowsableState.Never)]
        void SetDontAskAgain(bool dontAskAgain);

        /// <summary>
        /// These test setters are marked EditorBrowsable Never, which hides them from IDE
        /// completion while leaving them callable.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        void SetFirstLaunch(DateTime firstLaunch);

        [EditorBrowsable(EditorBrowsableState.Never)]
        void SetNumberOfLaunch(int numberOfLaunches);

        [EditorBrowsable(EditorBrowsableState.Never)]
        void SetPoints(int points);

        void StartReviewWorkflow();
    }
}
