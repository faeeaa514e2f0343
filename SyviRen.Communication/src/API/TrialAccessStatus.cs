using System;

namespace SyviRen.Communication.API
{
    /// <summary>
    /// Has Trial Access Status listing
    /// </summary>
    public enum TrialAccessStatus
    {
        /// <summary>
        /// Indicates the currently logged in profile has a trial that is offered and may still be used
        /// </summary>
        HasAccess,

        /// <summary>
        /// Indicates the current profile should be using a different Subscription Plan
        /// </summary>
        IncompatibleSubscriptionPlan,

        /// <summary>
        /// Indicates that the trial is not offered by the current operator
        /// </summary>
        NotOfferedByOperator,

        /// <summary>
        /// Progress variant: Indicates that the trial has started and may no longer be used
        /// </summary>
        HasStarted,

        /// <summary>
        /// Progress variant: Indicates that the trial has ended and may no longer be used
        /// </summary>
        HasEnded,

        /// <summary>
        /// Progress variant: Indicates that the user has canceled the trial and may no longer be used
        /// </summary>
        HasBeenCanceledByUser,

        /// <summary>
        /// Progress variant: Indicates that the trial requires a different subscription than that of the
        /// currently logged in user and the current logged in user has had a subscription in the past that
        /// would match the trial's subscription requirement.
        /// </summary>
        HasBeenInPreviousSubscription
    }
}
