namespace SyviRen.Communication.API
{
    /// <summary>
    /// Subscription plan identifier.
    /// </summary>
    public enum SubscriptionPlan
    {
        /// <summary>
        /// No subscription plan
        /// </summary>
        None,

        /// <summary>
        /// Guest subscription plan
        /// </summary>
        Guest,

        /// <summary>
        /// Basic subscription plan
        /// </summary>
        Basic,

        /// <summary>
        /// Premium subscription plan
        /// </summary>
        Premium,

        /// <summary>
        /// Premium Trial plan
        /// </summary>
        PremiumTrial
    }
}
